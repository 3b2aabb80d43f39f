/*
 * Plays a randomly chosen clip from six AudioClip fields on the required AudioSource. It waits for
 * the clip's length, then starts a new pick, so playback keeps cycling.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Done_MixPlayed : MonoBehaviour
{
	public AudioClip otherClip;

	public AudioClip otherClip1;

	public AudioClip otherClip3;

	public AudioClip otherClip4;

	public AudioClip otherClip5;

	public AudioClip otherClip6;

	private int Rrandom;

	private void Start()
	{
		base.StartCoroutine(this.StartOnGet());
	}

	private IEnumerator StartOnGet()
	{
		AudioSource audio = base.GetComponent<AudioSource>();
		// The integer form of Random.Range excludes the upper bound, so Rrandom is 1 to 6, one
		// value per clip; the same clip can be picked twice in a row.
		this.Rrandom = Random.Range(1, 7);
		if (this.Rrandom == 1)
		{
			Debug.Log("auido1");
			audio.clip = this.otherClip;
			audio.Play();
			// WaitForSeconds counts scaled time, so when Time.timeScale is 0 the next pick waits
			// even though the clip finishes playing.
			yield return new WaitForSeconds(audio.clip.length);
			this.NextSong();
			yield break;
		}
		if (this.Rrandom == 2)
		{
			Debug.Log("auido2");
			audio.clip = this.otherClip1;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
			this.NextSong();
			yield break;
		}
		if (this.Rrandom == 3)
		{
			Debug.Log("auido3");
			audio.clip = this.otherClip3;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
			this.NextSong();
			yield break;
		}
		if (this.Rrandom == 4)
		{
			Debug.Log("auido4");
			audio.clip = this.otherClip4;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
			this.NextSong();
			yield break;
		}
		if (this.Rrandom == 5)
		{
			Debug.Log("auido5");
			audio.clip = this.otherClip5;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
			this.NextSong();
			yield break;
		}
		if (this.Rrandom == 6)
		{
			Debug.Log("auido6");
			audio.clip = this.otherClip6;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
			this.NextSong();
		}
		yield break;
	}

	private void NextSong()
	{
		// This starts a new coroutine instead of looping, and the calling coroutine ends right
		// after.
		base.StartCoroutine(this.StartOnGet());
	}
}
