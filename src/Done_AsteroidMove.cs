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
        playermovP1 Enemy1 = collision.gameObject.GetComponent<playermovP1>();
        playermovP2 Enemy2 = collision.gameObject.GetComponent<playermovP2>();

        if (collision.gameObject.tag == "Player")
        {
            // Hitting the Player, whichever hero it is, reloads the scene through DamageLine.
            if (Enemy != null) Enemy.DamageLine();
            if (Enemy1 != null) Enemy1.DamageLine();
            if (Enemy2 != null) Enemy2.DamageLine();
        }
        if (collision.gameObject.tag == "Respawn")
        {
            Destroy(gameObject);
        }

    }
}
