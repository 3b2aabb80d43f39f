/*
 * Launches the object forward at speed and destroys it after sec seconds, 0.5 by default. On each
 * collision with an Enemy-tagged object it moves the camera upward.
 */
using UnityEngine;

public class Done_Mover : MonoBehaviour
{
	public float speed;

	public GameObject CameraObj;

	public float moveSpeed;

	public float sec = 0.5f;

	private void Start()
	{
		base.GetComponent<Rigidbody>().velocity = base.transform.forward * this.speed;
		this.CameraObj = GameObject.FindWithTag("MainCamera");
		Destroy(base.gameObject, this.sec);
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Enemy")
		{
			this.CameraObj.transform.Translate(Vector3.up * this.moveSpeed * Time.deltaTime);
		}
	}
}
