/*
 * Slides GetUpPanel upward once a Player-tagged collider has stayed in this trigger, then removes
 * this component when restartTimer reaches restartDelay.
 */
using UnityEngine;

public class Done_PlaneGetUp : MonoBehaviour
{
    bool spin;
    float restartTimer;
    public float restartDelay = 5f;
    public GameObject GetUpPanel;

    void Start()
    {
    }

    void Update()
    {
        restartTimer += Time.deltaTime;
        if (spin == true)
        {
            GetUpPanel.transform.Translate(Vector3.up * 2 * Time.deltaTime);
            // restartTimer counts from this component's first Update, not from the touch, so a
            // touch after restartDelay moves the panel for one frame only; Destroy(this) removes
            // the component, not the GameObject.
            if (restartTimer >= restartDelay)
            {
                spin = false;
                Destroy(this);

            }
        }
    }

    void OnTriggerStay(Collider col )
    {
        if (col.gameObject.tag == "Player")
        {
            spin = true;
        }
    }

}
