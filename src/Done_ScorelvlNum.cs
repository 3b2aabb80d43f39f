/*
 * Counts cleared levels under the lvlhighscore PlayerPrefs key and, at start, hands that count to
 * Done_leveOpenl.openlevel before calling OpenOn on the Enemy-tagged object.
 */
using UnityEngine;

public class Done_ScorelvlNum : MonoBehaviour
{
    private static int lvlhighscore;
    public static int lvlscore;
    public float numberScore;
  

    void Start()
    {
        lvlhighscore = PlayerPrefs.GetInt("lvlhighscore");
        PlayerPrefs.SetInt("lvlhighscore", lvlhighscore);
        numberScore = lvlhighscore;
        GetNumber();
    }

    public void OnSavelvl()

    {
        lvlhighscore++;
        PlayerPrefs.SetInt("lvlhighscore", lvlhighscore);
    }

    public void GetNumber()
    {
        numberScore = lvlhighscore;
        Done_leveOpenl.openlevel = lvlhighscore;
        Done_leveOpenl lvllock = GameObject.FindWithTag("Enemy").GetComponent<Done_leveOpenl>();
        lvllock.OpenOn();
        // The cap of 10 applies after openlevel is set: a stored 12 reaches Done_leveOpenl as 12,
        // then becomes 10 in memory only.
        if (lvlhighscore >= 10)
        {
            lvlhighscore = 10;
        }
    }
}
