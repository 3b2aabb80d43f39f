/*
 * Chooses which of three showcase objects carries the "Player" tag. Each method untags the other
 * two and tags its own object, then calls Up on the main camera's camerasmothfolowplayer after the
 * tags are set.
 */
using UnityEngine;

public class Done_Move_Vetrine : MonoBehaviour
{
	public GameObject Player1r;

	public GameObject Player2r;

	public GameObject Player3r;

	public void Player1()
	{
		this.Player2r.tag = "Untagged";
		this.Player3r.tag = "Untagged";
		this.Player1r.tag = "Player";
		GameObject.FindWithTag("MainCamera").GetComponent<camerasmothfolowplayer>().Up();
	}

	public void Player2()
	{
		this.Player1r.tag = "Untagged";
		this.Player3r.tag = "Untagged";
		this.Player2r.tag = "Player";
		GameObject.FindWithTag("MainCamera").GetComponent<camerasmothfolowplayer>().Up();
	}

	public void Player3()
	{
		this.Player2r.tag = "Untagged";
		this.Player1r.tag = "Untagged";
		this.Player3r.tag = "Player";
		GameObject.FindWithTag("MainCamera").GetComponent<camerasmothfolowplayer>().Up();
	}
}
