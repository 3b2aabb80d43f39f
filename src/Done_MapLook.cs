/*
 * Swaps between images bb[0] and bb[1] as OpenMap and OpenCam call Cameralook or Up on the main
 * camera's camerasmothfolowplayer.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Done_MapLook : MonoBehaviour
{
	public Image[] bb;

	private void Start()
	{
		base.StartCoroutine(this.Staron());
	}

	private void Update()
	{
	}

	private IEnumerator Staron()
	{
		yield return new WaitForSeconds(2f);
		// This flips the current state rather than setting it, so the initial state decides
		// whether bb[0] shows or hides.
		this.bb[0].enabled = !this.bb[0].enabled;
	}

	public void OpenMap()
	{
		GameObject.FindWithTag("MainCamera").GetComponent<camerasmothfolowplayer>().Cameralook();
		this.bb[0].enabled = false;
		this.bb[1].enabled = !this.bb[1].enabled;
	}

	public void OpenCam()
	{
		GameObject.FindWithTag("MainCamera").GetComponent<camerasmothfolowplayer>().Up();
		this.bb[0].enabled = !this.bb[0].enabled;
		this.bb[1].enabled = false;
	}
}
