/*
 * Spawns a shot at shotSpawn every fireRate seconds, starting after delay seconds, and plays the
 * first child ParticleSystem with each shot.
 */
using UnityEngine;

public class Teleport_Asteroid : MonoBehaviour
{
	
	public float fireRate;
	public float delay;
	public GameObject shot;
	public Transform shotSpawn;
	private ParticleSystem hitParticles;
	void Start()
	{
		// Fire is invoked by name, so renaming the method stops the firing.
		InvokeRepeating("Fire", delay, fireRate);
		hitParticles = GetComponentInChildren<ParticleSystem>();
	}
	void Update()
	{

	}
	void Fire()
	{
		Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
		hitParticles.Play ();
	}
}
