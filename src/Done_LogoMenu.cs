/*
 * Plays a logo intro and then loads scene 1. After 0.5 s it plays the audio and fires Logotip.
 * After 3 s more it shows PlayerLogotip and the Loading text, and 3 s after that the asynchronous
 * load begins. Update pulses the text while loadScene is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Done_LogoMenu : MonoBehaviour
{
	private Animator anim;

	private bool loadScene;

	[SerializeField]
	private Text loadingText;

	public GameObject PlayerLogotip;

	private AudioSource playerAudio;

	private void Start()
	{
		this.anim = base.GetComponentInChildren<Animator>();
		this.playerAudio = base.GetComponent<AudioSource>();
		base.StartCoroutine(this.GetLogo());
	}

	private void Update()
	{
		if (this.loadScene)
		{
			// PingPong makes the alpha go from 0 up to 1 and back, with a 2 s period.
			this.loadingText.color = new Color(this.loadingText.color.r, this.loadingText.color.g, this.loadingText.color.b, Mathf.PingPong(Time.time, 1f));
		}
	}

	private void LogoStart()
	{
		base.StartCoroutine(this.GetLogo());
	}

	private IEnumerator GetLogo()
	{
		yield return new WaitForSeconds(0.5f);
		this.playerAudio.Play();
		this.anim.SetTrigger("Logotip");
		yield return new WaitForSeconds(3f);
		this.PlayerLogotip.SetActive(true);
		this.loadScene = true;
		this.loadingText.text = "Loading...";
		yield return new WaitForSeconds(3f);
		AsyncOperation async = Application.LoadLevelAsync(1);
		while (!async.isDone)
		{
			yield return null;
		}
		yield break;
	}
}
