/*
 * Turns a drone toward the Player while a Player-tagged collider is inside its trigger and fires
 * shot from shotSpawn after delay seconds, with particles and sound. A collision with a
 * Fire-tagged object replaces the drone with explosion.
 */
using UnityEngine;

public class Done_DronePlayerHelp : MonoBehaviour {
	public GameObject shot;
	public Transform shotSpawn;
	public float delay;
	public GameObject explosion;
	private UnityEngine.AudioSource playerAudio;
	private ParticleSystem hitParticles;
	public Transform target;


	// Use this for initialization
	void Start () {
		playerAudio = GetComponent<AudioSource>();
		hitParticles = GetComponentInChildren<ParticleSystem>();

	}

	void Fire () {
		// Calling Stop before Play restarts the effect from its beginning, even if it is still
		// running.
		hitParticles.Stop();
		hitParticles.Play();
		Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
		playerAudio.Play();
	}


		
			

	// Update is called once per frame
	void Update ()
	{

	}

	void OnTriggerEnter(Collider col) { 
		if (col.gameObject.tag == "Player") {
			target = GameObject.FindWithTag ("Player").transform;
			transform.LookAt (target);
			Invoke ("Fire", delay);
		}
	}

	/// <summary>
	/// Runs every physics step while the player stays inside, so a new Fire is scheduled on each of
	/// those steps.
	/// </summary>
	void OnTriggerStay(Collider col) { 
		if (col.gameObject.tag == "Player") {
			target = GameObject.FindWithTag ("Player").transform;
			transform.LookAt (target);
			Invoke ("Fire", delay);
		}
	}

	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.tag == "Fire"){
			Instantiate (explosion , this.transform.position , this.transform.rotation);
			Destroy (gameObject);
		}
	}


}
