/*
 * Provides public parameterless methods, the shape Unity UI button events can call: three of them
 * reveal entries of ButtonGetPack, and the rest pass Up and Down calls for jump, fire, left and
 * right to whichever of playermov, playermovP1 or playermovP2 sits on the object tagged Player.
 * Nothing is cached between calls; each method looks up the tagged object and its component again,
 * so it follows whatever object carries the tag at that moment.
 */
using UnityEngine;
using UnityEngine.UI;

public class Done_ButtonChange : MonoBehaviour {

	/// <summary>
	/// Needs at least three entries: ButtonPack1 to ButtonPack3 activate indices 0, 1 and 2, and no
	/// method here deactivates them again.
	/// </summary>
	public GameObject[] ButtonGetPack;

	private GameObject player;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	}
	public void ButtonPack1() {
		ButtonGetPack [0].SetActive (true);
	}

	public void ButtonPack2() {
		ButtonGetPack [1].SetActive (true);
	}

	public void ButtonPack3() {
		ButtonGetPack [2].SetActive (true);
	}

	/// <summary>
	/// Looks up the first active object tagged Player on every call; if none is active or it has no
	/// playermov, the call throws NullReferenceException and nothing is forwarded.
	/// </summary>
	public void GetUpJump() {
		playermov fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermov>();
		fighter.JumpUp ();
	}

	/// <summary>
	/// Counterpart of GetUpJump: the same lookup, then JumpDown; the fire, left and right pairs
	/// below follow the same Up and Down pairing.
	/// </summary>
	public void GetDownJump() {
		playermov fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermov>();
		fighter.JumpDown ();
	}

	public void GetUpFire() {
		playermov fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermov>();
		fighter.FireUp ();
	}

	public void GetDownFire() {
		playermov fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermov>();
		fighter.FireDown ();
	}

	public void GetUpLeft() {
		playermov fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermov>();
		fighter.LeftUp ();
	}

	public void GetDownLeft() {
		playermov fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermov>();
		fighter.LeftDown ();
	}

	public void GetUpRight() {
		playermov fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermov>();
		fighter.RightUp ();
	}

	public void GetDownRight() {
		playermov fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermov>();
		fighter.RightDown ();
	}


	//P1
	public void GetUpJumpP1() {
		// P1 set: the same lookup but it needs a playermovP1 on the Player-tagged object, so with
		// a player carrying only playermov these calls throw.
		playermovP1 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP1>();
		fighter.JumpUp ();
	}

	public void GetDownJumpP1() {
		playermovP1 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP1>();
		fighter.JumpDown ();
	}

	public void GetUpFireP1() {
		playermovP1 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP1>();
		fighter.FireUp ();
	}

	public void GetDownFireP1() {
		playermovP1 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP1>();
		fighter.FireDown ();
	}

	public void GetUpLeftP1() {
		playermovP1 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP1>();
		fighter.LeftUp ();
	}

	public void GetDownLeftP1() {
		playermovP1 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP1>();
		fighter.LeftDown ();
	}

	public void GetUpRightP1() {
		playermovP1 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP1>();
		fighter.RightUp ();
	}

	public void GetDownRightP1() {
		playermovP1 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP1>();
		fighter.RightDown ();
	}

	//P2
	public void GetUpJumpP2() {
		// P2 set: the same as the P1 set with playermovP2; only the set matching the component on
		// the current player can succeed.
		playermovP2 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP2>();
		fighter.JumpUp ();
	}

	public void GetDownJumpP2() {
		playermovP2 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP2>();
		fighter.JumpDown ();
	}

	public void GetUpFireP2() {
		playermovP2 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP2>();
		fighter.FireUp ();
	}

	public void GetDownFireP2() {
		playermovP2 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP2>();
		fighter.FireDown ();
	}

	public void GetUpLeftP2() {
		playermovP2 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP2>();
		fighter.LeftUp ();
	}

	public void GetDownLeftP2() {
		playermovP2 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP2>();
		fighter.LeftDown ();
	}

	public void GetUpRightP2() {
		playermovP2 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP2>();
		fighter.RightUp ();
	}

	public void GetDownRightP2() {
		playermovP2 fighter = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP2>();
		fighter.RightDown ();
	}
}
