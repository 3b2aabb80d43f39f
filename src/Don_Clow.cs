/*
 * When a Player-tagged collider enters this object's trigger, fires the child Animator's Clow
 * trigger and plays the first child ParticleSystem; both are cached in Start.
 */
using UnityEngine;

public class Don_Clow : MonoBehaviour {


    private Animator anim;

    private ParticleSystem hitParticles;

    // Use this for initialization
    void Start () {
        anim = GetComponentInChildren<Animator>();
        hitParticles = GetComponentInChildren<ParticleSystem>();
    }
	
	// Update is called once per frame
	void Update () {

    }


        void OnTriggerEnter(Collider col)
        {
        if (col.gameObject.tag == "Player")
        {
            anim.SetTrigger("Clow");
            hitParticles.Play();
           
        }
    }
}
