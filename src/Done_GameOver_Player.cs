/*
 * Runs a timed sequence of panels when the saved dont_show_rate preference is 0. OpenRegulations
 * opens the animated panel and reveals the first panels. Each public method Regular1 to Regular6
 * hides the panel the previous step showed, shows the next one and sets Animator bools. Each also
 * starts a coroutine that moves the enabled image along two seconds later, so the steps are meant
 * to be called in order. DontShow saves 1 to the preference so that later Start calls skip the
 * sequence.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Done_GameOver_Player : MonoBehaviour
{
	private Animator anim;

	public GameObject[] Regular;

	public Image[] ImageReglar;

	public int dont_show;

	private void Start()
	{
		// When the preference has never been saved it reads as 0, so the sequence runs on first
		// launch.
		this.dont_show = PlayerPrefs.GetInt("dont_show_rate", 0);
		if (this.dont_show == 0)
		{
			this.Open();
		}
		// This is assigned after Open is called, but it is still set before it is used, because
		// OpenRegulations waits 1.05 s before it first touches anim.
		this.anim = base.GetComponentInParent<Animator>();
	}

	private void Open()
	{
		base.StartCoroutine(this.OpenRegulations());
	}

	/// <summary>
	/// Timing from Start: the panel opens at 1.05 s, Regular[0] and Regular[8] appear at 1.55 s,
	/// and ImageReglar[0] and Regular[7] appear at 4.05 s.
	/// </summary>
	private IEnumerator OpenRegulations()
	{
		yield return new WaitForSeconds(1.05f);
		this.anim.SetBool("PanelOpen", true);
		yield return new WaitForSeconds(0.5f);
		this.Regular[0].SetActive(true);
		this.Regular[8].SetActive(true);
		yield return new WaitForSeconds(2.5f);
		this.ImageReglar[0].enabled = true;
		this.Regular[7].SetActive(true);
	}

	/// <summary>
	/// Step n hides Regular[n-1] and shows Regular[n], then moves the enabled image from
	/// ImageReglar[n-1] to ImageReglar[n] two seconds later; for example, step 1 also clears
	/// PanelOpen.
	/// </summary>
	public void Regular1()
	{
		this.Regular[0].SetActive(false);
		this.Regular[1].SetActive(true);
		base.StartCoroutine(this.RegularNext1());
		this.anim.SetBool("PanelOpen", false);
	}

	private IEnumerator RegularNext1()
	{
		yield return new WaitForSeconds(2f);
		this.ImageReglar[0].enabled = false;
		this.ImageReglar[1].enabled = true;
	}

	public void Regular2()
	{
		this.Regular[1].SetActive(false);
		this.Regular[2].SetActive(true);
		base.StartCoroutine(this.RegularNext2());
		this.anim.SetBool("Regular1", true);
	}

	private IEnumerator RegularNext2()
	{
		yield return new WaitForSeconds(2f);
		this.ImageReglar[1].enabled = false;
		this.ImageReglar[2].enabled = true;
	}

	public void Regular3()
	{
		this.Regular[2].SetActive(false);
		this.Regular[3].SetActive(true);
		base.StartCoroutine(this.RegularNext3());
		this.anim.SetBool("Regular1", false);
	}

	private IEnumerator RegularNext3()
	{
		yield return new WaitForSeconds(2f);
		this.ImageReglar[2].enabled = false;
		this.ImageReglar[3].enabled = true;
	}

	public void Regular4()
	{
		this.Regular[3].SetActive(false);
		this.Regular[4].SetActive(true);
		base.StartCoroutine(this.RegularNext4());
		this.anim.SetBool("Regular2", true);
	}

	private IEnumerator RegularNext4()
	{
		yield return new WaitForSeconds(2f);
		this.ImageReglar[3].enabled = false;
		this.ImageReglar[4].enabled = true;
	}

	public void Regular5()
	{
		this.Regular[4].SetActive(false);
		this.Regular[5].SetActive(true);
		base.StartCoroutine(this.RegularNext5());
		this.anim.SetBool("Regular2", false);
	}

	private IEnumerator RegularNext5()
	{
		yield return new WaitForSeconds(2f);
		this.ImageReglar[4].enabled = false;
		this.ImageReglar[5].enabled = true;
	}

	/// <summary>
	/// The last step turns ImageReglar[5] off at once instead of swapping it, and two seconds later
	/// it activates Regular[7] again.
	/// </summary>
	public void Regular6()
	{
		this.ImageReglar[5].enabled = false;
		this.Regular[5].SetActive(false);
		this.Regular[6].SetActive(true);
		base.StartCoroutine(this.RegularNext6());
		this.anim.SetBool("Regular3", true);
	}

	private IEnumerator RegularNext6()
	{
		yield return new WaitForSeconds(2f);
		this.Regular[7].SetActive(true);
	}

	public void DontShow()
	{
		// The preference only affects later Start calls; a sequence already running carries on.
		PlayerPrefs.SetInt("dont_show_rate", 1);
		this.Regular[8].SetActive(false);
	}
}
