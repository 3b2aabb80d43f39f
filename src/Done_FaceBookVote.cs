/*
 * Shows a rating prompt panel on every fifth launch until the player opts out, keeping the
 * countdown and the opt-out flag in PlayerPrefs.
 */
using UnityEngine;

public class Done_FaceBookVote : MonoBehaviour {
	public int dont_show;
	/// <summary>
	/// Hides the inherited gameObject property, so each use of gameObject in this class means this
	/// assigned panel, not the object the script sits on.
	/// </summary>
	public GameObject gameObject;
	public GameObject RussianObject;
	private int maxstart=5;
	public int clicknew=5;

	// Use this for initialization
	void Start () {
		// On the first run there is no key, so the value is 5, decremented to 4 and saved; the
		// fifth Start reaches 0, resets to 5 and shows the panel unless dont_show_rate is set.
		clicknew = PlayerPrefs.GetInt("clicknew",maxstart);
		dont_show = PlayerPrefs.GetInt("dont_show_rate",0);
		clicknew--;
		PlayerPrefs.SetInt("clicknew",clicknew);
		if (dont_show == 0 && clicknew <= 0) {
			clicknew = maxstart;
			PlayerPrefs.SetInt("clicknew",clicknew);

			gameObject.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update () {

	}

	public void Rate () {
		if (Application.platform == RuntimePlatform.Android)
			Application.OpenURL ("https://www.facebook.com/examplegamestudio");
		gameObject.SetActive (false);

		clicknew = maxstart;
		PlayerPrefs.SetInt("clicknew",clicknew);
		PlayerPrefs.SetInt("dont_show_rate",1);

	}
	public void NotNow () {
		clicknew = maxstart;
		PlayerPrefs.SetInt("clicknew",clicknew);
		gameObject.SetActive (false);
		RussianObject.SetActive (false);
	}
	/// <summary>
	/// Saves the current countdown without resetting it; the flag alone stops further prompts.
	/// </summary>
	public void DontShow () {
		PlayerPrefs.SetInt("dont_show_rate",1);
		PlayerPrefs.SetInt("clicknew",clicknew);
		gameObject.SetActive (false);
		RussianObject.SetActive (false);
	}
}
