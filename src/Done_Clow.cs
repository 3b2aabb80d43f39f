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
		// Any of the three heroes may enter; the one it carries is sent back.
		playermov test = col.gameObject.GetComponent<playermov> ();
		playermovP1 test1 = col.gameObject.GetComponent<playermovP1> ();
		playermovP2 test2 = col.gameObject.GetComponent<playermovP2> ();
		if (col.gameObject.tag == "Player") {
			if (test != null) test.DamageLine ();
			if (test1 != null) test1.DamageLine ();
			if (test2 != null) test2.DamageLine ();
		}
	}
}
