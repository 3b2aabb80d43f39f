/*
 * Plays end-of-level outcomes on the parent Animator: a win shows VictoryEnd, fires GameOver and
 * advances the saved level through Done_ScorelvlNum, while a loss fires Dead and shows GameLose.
 */
using UnityEngine;

public class Done_Savelvlnumber : MonoBehaviour
{
    public GameObject GameLose;
    public GameObject VictoryEnd;
    private Animator anim;

    void Start()
    {
        // GetComponentInParent also checks this object; the public methods need Start to have run
        // first.
        anim = GetComponentInParent<Animator>();
    }

    public void SaveScore()
    {
        VictoryEnd.SetActive(true);
        anim.SetTrigger("GameOver");
        Done_ScorelvlNum scorelvl = GameObject.FindWithTag("GameController").GetComponent<Done_ScorelvlNum>();
        scorelvl.OnSavelvl();
    }

    public void GameOver()
    {
        anim.SetTrigger("Dead");
        GameLose.SetActive(true);
    }
    public void ShieldOn()
    {
        anim.SetTrigger("Shield");
    }
}
