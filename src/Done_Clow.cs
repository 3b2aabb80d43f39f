using UnityEngine;

public class Done_Clow : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}



	void OnTriggerEnter(Collider col) {
		// This is only used after the tag check, so any Player-tagged object entering must carry
		// playermov.
		playermov test = col.gameObject.GetComponent<playermov> ();
		if (col.gameObject.tag == "Player") {
			test.DamageLine ();
		}
	}
}
