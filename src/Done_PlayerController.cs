/*
 * Moves a rigidbody on the y = 0 plane from the horizontal and vertical input axes, keeps it
 * inside a rectangular boundary, banks it by sideways speed, and fires shots with sound while
 * Fire1 is held.
 */
using UnityEngine;
 
[System.Serializable]
public class Done_Boundary 
{
	public float xMin, xMax, zMin, zMax;
}
 
public class Done_PlayerController : MonoBehaviour
{
	public float speed;
	public float tilt;
	public Done_Boundary boundary;

	public GameObject shot;
	public Transform shotSpawn;
	public float fireRate;
 
	private float nextFire;
 
	void Update ()
	{
		if (Input.GetButton("Fire1") && Time.time > nextFire) 
		{
			// With fireRate 0.25 and a shot at time 3.0, the next shot waits until Time.time
			// passes 3.25.
			nextFire = Time.time + fireRate;
			Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
			GetComponent<AudioSource>().Play ();
		}
	}

	void FixedUpdate ()
	{
		float moveHorizontal = Input.GetAxis ("Horizontal");
		float moveVertical = Input.GetAxis ("Vertical");
 
		Vector3 movement = new Vector3 (moveHorizontal, 0.0f, moveVertical);
		GetComponent<Rigidbody>().velocity = movement * speed;
		
		// Clamping happens after the velocity is set, and y is forced back to 0 each physics step.
		GetComponent<Rigidbody>().position = new Vector3
		(
			Mathf.Clamp (GetComponent<Rigidbody>().position.x, boundary.xMin, boundary.xMax), 
			0.0f, 
			Mathf.Clamp (GetComponent<Rigidbody>().position.z, boundary.zMin, boundary.zMax)
		);
		
		// Roll is velocity.x times -tilt: with speed 10 and tilt 4, full right input gives -40
		// degrees.
		GetComponent<Rigidbody>().rotation = Quaternion.Euler (0.0f, 0.0f, GetComponent<Rigidbody>().velocity.x * -tilt);
	}
}
