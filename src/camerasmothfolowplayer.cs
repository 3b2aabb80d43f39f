using UnityEngine;

/// <summary>
/// On the MainCamera-tagged object. Eases toward the Player-tagged object plus offset; Cameralook
/// eases to the map view instead until Up follows the player again.
/// </summary>
public class camerasmothfolowplayer : MonoBehaviour
{
	public Vector3 offset;
	public float smoothing = 5f;
	public Vector3 mapPosition;
	private Transform target;
	private bool map;

	void Start ()
	{
		Up ();
	}

	void LateUpdate ()
	{
		if (map) {
			transform.position = Vector3.Lerp (transform.position, mapPosition, smoothing * Time.deltaTime);
		} else if (target != null) {
			transform.position = Vector3.Lerp (transform.position, target.position + offset, smoothing * Time.deltaTime);
		}
	}

	public void Up ()
	{
		// Callers move the "Player" tag first, so the object is looked up anew each time.
		GameObject player = GameObject.FindWithTag ("Player");
		if (player != null) {
			target = player.transform;
		}
		map = false;
	}

	public void Cameralook ()
	{
		map = true;
	}
}
