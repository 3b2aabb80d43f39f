/*
 * Drives the main menu through the parent Animator's parameters and starts scene loads. LoadScene
 * and LoadSceneLoading each reveal their own loading image and pulsing text, then share one target
 * index and LoadNewScene, which waits 3 s before loading asynchronously. ShopChange and
 * TransformTagBack also move the "Player" tag between the player objects and MainCamera, then call
 * Up on the camera script.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Done_Menu : MonoBehaviour
{
	private bool loadScene;

	private bool loadScene2;

	private bool yes;

	public GameObject loadingImage;

	public GameObject loadingImageScene2;

	[SerializeField]
	private int scene;

	[SerializeField]
	private Text loadingText;

	[SerializeField]
	private Text loadingTextScene2;

	private Animator anim;

	public GameObject MainCamera;

	public GameObject Player;

	public GameObject Player2;

	public GameObject Player3;

	private void Start()
	{
		this.anim = base.GetComponentInParent<Animator>();
	}

	private void Update()
	{
		if (this.loadScene)
		{
			this.loadingText.color = new Color(this.loadingText.color.r, this.loadingText.color.g, this.loadingText.color.b, Mathf.PingPong(Time.time, 1f));
		}
		if (this.loadScene2)
		{
			// Both texts use the same Time.time, so they pulse in step, from alpha 0 to 1 and back
			// every 2 s.
			this.loadingTextScene2.color = new Color(this.loadingTextScene2.color.r, this.loadingTextScene2.color.g, this.loadingTextScene2.color.b, Mathf.PingPong(Time.time, 1f));
		}
	}

	private IEnumerator LoadNewScene()
	{
		yield return new WaitForSeconds(3f);
		// The argument is a build index; for example, LoadScene(2) loads build index 2 after the 3
		// s wait.
		AsyncOperation async = Application.LoadLevelAsync(this.scene);
		while (!async.isDone)
		{
			// This runs every frame until the load finishes, so OnStart is called many times, not
			// once.
			this.FinishLoading();
			yield return null;
		}
		yield break;
	}

	public void LoadScene(int level)
	{
		this.loadScene = true;
		this.loadingImage.SetActive(true);
		this.loadingText.enabled = true;
		this.loadingText.text = "Loading...";
		this.scene = level;
		base.StartCoroutine(this.LoadNewScene());
	}

	public void LoadSceneLoading(int level)
	{
		this.loadScene2 = true;
		this.loadingImageScene2.SetActive(true);
		this.loadingTextScene2.enabled = true;
		this.loadingTextScene2.text = "Loading...";
		// This overwrites the same scene field that LoadScene uses.
		this.scene = level;
		base.StartCoroutine(this.LoadNewScene());
	}

	public void Continue()
	{
		this.anim.SetBool("Slide", true);
		this.anim.SetBool("SlideBack", false);
		this.anim.SetBool("ShopTrue", false);
	}

	public void ContinueBack()
	{
		this.anim.SetBool("VetrineBack", false);
		this.anim.SetBool("Slide", false);
		this.anim.SetBool("SlideBack", true);
	}

	public void TransformTag()
	{
		this.anim.SetTrigger("Vetrine");
		this.anim.SetBool("VetrineBack", false);
		this.anim.SetBool("Slide", false);
	}

	public void VetrineBack()
	{
		this.anim.SetBool("VetrineBack", true);
	}

	public void TransformTagBack()
	{
		this.anim.SetTrigger("MenuBack");
		this.anim.SetBool("ShopTrue", false);
		// After this line the MainCamera field's object is untagged, so FindWithTag("MainCamera")
		// on the next lines returns a different object.
		this.MainCamera.tag = "Untagged";
		this.Player.tag = "Player";
		GameObject.FindWithTag("MainCamera").GetComponent<camerasmothfolowplayer>().Up();
	}

	public void ShopChange()
	{
		this.anim.SetBool("ShopTrue", true);
		this.anim.SetBool("PlayerPlus", false);
		this.anim.SetBool("Player3s", false);
		this.anim.SetBool("Player2s", false);
		this.anim.SetBool("SlideBack", false);
		this.Player2.tag = "Untagged";
		this.Player3.tag = "Untagged";
		this.Player.tag = "Untagged";
		// The Player tag goes to the MainCamera field's object only after all three player objects
		// have been untagged.
		this.MainCamera.tag = "Player";
		GameObject.FindWithTag("MainCamera").GetComponent<camerasmothfolowplayer>().Up();
	}

	/// <summary>
	/// Only this method clears Player3s and Player2s and fires the Player1s trigger; Player2r and
	/// Player3r leave earlier bools set.
	/// </summary>
	public void Player1r()
	{
		this.anim.SetBool("Player2plus3", false);
		this.anim.SetBool("Player3s", false);
		this.anim.SetBool("Player2s", false);
		this.anim.SetBool("Player1plus3", true);
		this.anim.SetBool("PlayerPlus", true);
		this.anim.SetTrigger("Player1s");
	}

	public void Player2r()
	{
		this.anim.SetBool("Player1plus3", true);
		this.anim.SetBool("Player2plus3", true);
		this.anim.SetBool("Player2s", true);
	}

	public void Player3r()
	{
		this.anim.SetBool("Player2plus3", false);
		this.anim.SetBool("Player1plus3", false);
		this.anim.SetBool("Player3s", true);
	}

	private void FinishLoading()
	{
		this.yes = true;
		GameObject.FindWithTag("GameController").GetComponent<Done_RespawnPlayersDontDestroy>().OnStart();
	}

	public void Exit()
	{
		// Application.Quit has no effect inside the Unity Editor.
		Application.Quit();
	}
}
