/*
 * Flies along its up axis at speed and destroys itself after 5.5 seconds; hitting a Player-tagged
 * object calls DamageLine on whichever hero script it carries, and hitting a Respawn-tagged object
 * removes it early.
 */
using UnityEngine;

public class Done_AsteroidMove : MonoBehaviour {
    public float speed;
    // Use this for initialization
    void Start()
    {
        GetComponent<Rigidbody>().velocity = transform.up * speed;
        Destroy(gameObject, 5.5f);
    }


    void OnCollisionEnter(Collision collision)
    {


        // All three lookups run, and only the components found are called.
        playermov player = collision.gameObject.GetComponent<playermov>();
        playermovP1 player1 = collision.gameObject.GetComponent<playermovP1>();
        playermovP2 player2 = collision.gameObject.GetComponent<playermovP2>();

        if (collision.gameObject.tag == "Player")
        {
            // Hitting the Player, whichever hero it is, reloads the scene through DamageLine.
            if (player != null) player.DamageLine();
            if (player1 != null) player1.DamageLine();
            if (player2 != null) player2.DamageLine();
        }
        if (collision.gameObject.tag == "Respawn")
        {
            Destroy(gameObject);
        }

    }
}
