/*
 * Reacts to a Player-tagged collider in its trigger. On entry it turns toward the player and fires
 * once after delay; while the player stays, it becomes non-kinematic and is pushed backward at
 * speed with z pinned to 0; on exit it turns again and goes kinematic. A collision with a
 * Fire-tagged object spawns explosion and destroys this object.
 */
using UnityEngine;

public class Done_WeaponController : MonoBehaviour
{
	public GameObject shot;
	public Transform shotSpawn;
	public float fireRate;
	public GameObject explosion;
	public Rigidbody rb;
	public float delay;
	public Transform target;
	public float speed;

	private float nextFire;
	private ParticleSystem hitParticles;
	private AudioSource playerAudio;

	void Start()
	{
		rb = GetComponent<Rigidbody> ();
		hitParticles = GetComponentInChildren<ParticleSystem> ();
		playerAudio = GetComponent<AudioSource> ();
	}

	void Fire()
	{
		// Stopping first makes Play restart the particle effect from the beginning if it is still
		// running.
		hitParticles.Stop ();
		hitParticles.Play ();
		Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
		playerAudio.Play ();
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			target = GameObject.FindWithTag ("Player").transform;
			transform.LookAt (target);
			// Negates the yaw that LookAt produced and clears pitch and roll: a yaw of 90 becomes
			// -90.
			transform.eulerAngles = new Vector3 (0, -transform.eulerAngles.y, 0);
			Invoke ("Fire", delay);
		}
	}

	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			transform.position = new Vector3 (transform.position.x, transform.position.y, 0);
			rb.isKinematic = false;
			GetComponent<Rigidbody> ().velocity = -transform.forward * speed;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			target = GameObject.FindWithTag ("Player").transform;
			transform.LookAt (target);
			transform.eulerAngles = new Vector3 (0, -transform.eulerAngles.y, 0);
			rb.isKinematic = true;
			transform.position = new Vector3 (transform.position.x, transform.position.y, 0);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Fire") 
		{
			Instantiate(explosion, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
}
