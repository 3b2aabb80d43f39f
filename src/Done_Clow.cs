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
		playermov player = col.gameObject.GetComponent<playermov> ();
		playermovP1 player1 = col.gameObject.GetComponent<playermovP1> ();
		playermovP2 player2 = col.gameObject.GetComponent<playermovP2> ();
		if (col.gameObject.tag == "Player") {
			if (player != null) player.DamageLine ();
			if (player1 != null) player1.DamageLine ();
			if (player2 != null) player2.DamageLine ();
		}
	}
}
