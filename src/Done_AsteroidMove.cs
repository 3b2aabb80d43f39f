using UnityEngine;

public class Done_AsteroidMove : MonoBehaviour {
    public float speed;
    // Use this for initialization
    void Start()
    {
        // The object moves along its local up at a constant speed. It is removed after 5.5 s if
        // nothing destroys it first.
        GetComponent<Rigidbody>().velocity = transform.up * speed;
        Destroy(gameObject, 5.5f);
    }


    void OnCollisionEnter(Collision collision)
    {


        playermov Enemy = collision.gameObject.GetComponent<playermov>();

        if (collision.gameObject.tag == "Player")
        {
            // Hitting the Player reloads the scene through DamageLine.
            Enemy.DamageLine();
        }
        if (collision.gameObject.tag == "Respawn")
        {
            Destroy(gameObject);
        }

    }
}
