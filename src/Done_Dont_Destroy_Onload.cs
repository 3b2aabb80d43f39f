/*
 * Keeps the first instance alive across scene loads, and later copies destroy their own object.
 */
using UnityEngine;

public class Done_Dont_Destroy_Onload : MonoBehaviour
{
	private static Done_Dont_Destroy_Onload _instance;

	// Use this for initialization
	void Awake ()
	{
		if (!_instance) {
			_instance = this;
		} else {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}
}
