/*
 * Grows this object upward while a player stands within half a unit of its local left side. At
 * eight units tall it hands the object to physics and removes the arrow.
 */
using UnityEngine;

public class DoorOpenTransform : MonoBehaviour {
	
	public Transform target;
	public GameObject door;
	public GameObject Arrow;

	private Ray shootRay;
	private RaycastHit hit;

	private bool scale_stop;
	private float range = 0.5f;

	void Start () {
		scale_stop = false;
	}
	
	void Update () {
		Vector3 fwd = transform.TransformDirection (Vector3.left)*range;

		Debug.DrawRay (transform.position, fwd, Color.green);
		
		if (Physics.Raycast (transform.position, fwd, out hit, range)) 
		{
			if(hit.collider.tag == "Player")
			{

				
				MakeTransform();
				
			}
			
			
		}
		
	}


	void MakeTransform () 
	{


		if (scale_stop)
			return;
		
		// Grows 0.1 on each frame the ray hits, so from scale 1 it takes about 70 frames to reach
		// 8.
		transform.localScale += new Vector3(0f,0.1f,0f);
		
		if (transform.localScale.y >= 8f)
		{

			// Requires a Rigidbody; clearing isKinematic lets gravity and collisions move it.
			Rigidbody rigidbody = GetComponent<Rigidbody>();
			rigidbody.isKinematic = false;
			scale_stop = true;
			Destroy(Arrow, 0.1f);

		}

	}


}
