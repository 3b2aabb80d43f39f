/*
 * Drives the character shop and stats screens: it toggles unlock, shop, apology and stats panels,
 * saves unlocks to PlayerPrefs under savenum and savenumplayer2, and passes character changes to
 * the Done_RespawnPlayersDontDestroy on the GameController-tagged object. Start restores unlocks
 * from earlier sessions by replaying Player2num or Player3num. Purchases reach this class from
 * Done_ScorePoints, which finds it by the Enemy tag and calls either an unlock method or an
 * apology method, depending on the coin balance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Done_RespawnPlayers : MonoBehaviour
{
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public Transform playerSpawn;
    public GameObject Shop1;
    public GameObject Shop2;

    public GameObject text2;
    public GameObject text3;

    public GameObject itsOpen2;
    public GameObject itsOpen3;

    public GameObject SorryNotOpen0;
    public GameObject SorryNotOpen2;
    public GameObject SorryNotOpen3;

    public int numplayer;
    public int savenum;
    public int savenumplayer2;

    public int numberPlayer;

    public GameObject Change0;
    public GameObject Change2;
    public GameObject Change3;

    public GameObject ChangeButton0;
    public GameObject ChangeButton2;
    public GameObject ChangeButton3;
    /// <summary>
    /// Three panels are addressed by index 0 to 2, so this array needs at least three entries.
    /// </summary>
    public GameObject[] Stats_Panel;
    /// <summary>
    /// Check marks are grouped three per stats panel: indices 0-2 for panel 0, 3-5 for panel 1 and
    /// 6-8 for panel 2, so at least nine are needed.
    /// </summary>
    public Image[] image_Yes;

    void Start()
    {
        // GetInt yields 0 for a missing key, and the write-back stores that value, so a fresh
        // install starts with both extra characters locked and numberPlayer 0.
        savenum = PlayerPrefs.GetInt("savenum");
        PlayerPrefs.SetInt("savenum", savenum);
        // Only the exact value 2 counts as unlocked; Player2num then restarts its save coroutine,
        // which rewrites the same value.
        if (savenum == 2)
        {
            Player2num();
        }
        savenumplayer2 = PlayerPrefs.GetInt("savenumplayer2");
        PlayerPrefs.SetInt("savenumplayer2", savenumplayer2);
        if (savenumplayer2 == 3)
        {
            Player3num();
        }
        numberPlayer = PlayerPrefs.GetInt("numberPlayer");
        PlayerPrefs.SetInt("numberPlayer", numberPlayer);
    }
    public void Player2num()
    {
        itsOpen2.SetActive(true);
        ChangeButton2.SetActive(true);
        Shop1.SetActive(false);
        text2.SetActive(false);
        // The unlock reaches PlayerPrefs only after the 2.2-second wait; if this object is
        // disabled or destroyed first, the coroutine stops and the unlock is not saved.
        StartCoroutine(PrefSave());

    }
    public void Player3num()
    {
        itsOpen3.SetActive(true);
        ChangeButton3.SetActive(true);
        Shop2.SetActive(false);
        text3.SetActive(false);
        StartCoroutine(PrefSavepPlayer2());
    }

    public void ShopOpen2()
    {
        Shop1.SetActive(true);
    }
    public void ShopOpen3()
    {
        Shop2.SetActive(true);
    }

    public void FalseOnStartp1()
    {
        Shop1.SetActive(false);
        SorryNotOpen2.SetActive(false);
    }
    public void FalseOnStartp2()
    {
        Shop2.SetActive(false);
        SorryNotOpen3.SetActive(false);
    }

    public void Sorry0num()
    {
        SorryNotOpen0.SetActive(true);
        GetStatsClose();
    }
    public void Sorry2num()
    {
        SorryNotOpen2.SetActive(true);
        // Sorry2num and Sorry3num also close their matching shop panel, which Sorry0num does not
        // do.
        Shop1.SetActive(false);
        GetStatsClose();
    }
    public void Sorry3num()
    {
        SorryNotOpen3.SetActive(true);
        Shop2.SetActive(false);
        GetStatsClose();
    }
    public void SorryClosed()
    {
        SorryNotOpen0.SetActive(false);
        SorryNotOpen2.SetActive(false);
        SorryNotOpen3.SetActive(false);
    }
    public void ChangePlayer0()
    {
        // Records the choice in the persistent controller first, then calls VictoryV on the
        // Player-tagged object, which must carry a playermov component, or GetComponent returns
        // null and the call throws.
        Done_RespawnPlayersDontDestroy respawn = GameObject.FindWithTag("GameController").GetComponent<Done_RespawnPlayersDontDestroy>();
        respawn.ChangePlayer0();

        playermov player = GameObject.FindGameObjectWithTag("Player").GetComponent<playermov>();
        player.VictoryV();
    }
    public void ChangePlayer1()
    {
        Done_RespawnPlayersDontDestroy respawn = GameObject.FindWithTag("GameController").GetComponent<Done_RespawnPlayersDontDestroy>();
        // Maps to numberPlayer 2 in the controller; ChangePlayer2 maps to 3.
        respawn.ChangePlayer1();

        playermovP1 player = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP1>();
        player.VictoryV();
    }

    public void ChangePlayer2()
    {
        Done_RespawnPlayersDontDestroy respawn = GameObject.FindWithTag("GameController").GetComponent<Done_RespawnPlayersDontDestroy>();
        respawn.ChangePlayer2();

        playermovP2 player = GameObject.FindGameObjectWithTag("Player").GetComponent<playermovP2>();
        player.VictoryV();
    }

    public void ChangePlayerClose()
    {
        Change0.SetActive(false);
        Change2.SetActive(false);
        Change3.SetActive(false);
    }

    IEnumerator PrefSave()
    {

        yield return new WaitForSeconds(2.2f);
        savenum = 2;
        PlayerPrefs.SetInt("savenum", savenum);

    }
    IEnumerator PrefSavepPlayer2()
    {

        // Same pattern as PrefSave, with a 3-second wait and the value 3 under savenumplayer2.
        yield return new WaitForSeconds(3.0f);
        savenumplayer2 = 3;
        PlayerPrefs.SetInt("savenumplayer2", savenumplayer2);
    }

    public void GetStatsClose()
    {
        Stats_Panel[0].SetActive(false);
        Stats_Panel[1].SetActive(false);
        Stats_Panel[2].SetActive(false);
    }

    public void GetStats()
    {
        // Each GetStats method opens one panel, enables exactly one check mark of its group and
        // disables the other two; GetStats22, for example, shows panel 1 with index 4 on and 3 and
        // 5 off.
        Stats_Panel[0].SetActive(true);
        image_Yes[0].enabled = true;
        image_Yes[1].enabled = false;
        image_Yes[2].enabled = false;
    }
    public void GetStats1()
    {
        Stats_Panel[0].SetActive(true);
        image_Yes[1].enabled = true;
        image_Yes[0].enabled = false;
        image_Yes[2].enabled = false;
    }
    public void GetStats2()
    {
        Stats_Panel[0].SetActive(true);
        image_Yes[2].enabled = true;
        image_Yes[0].enabled = false;
        image_Yes[1].enabled = false;
    }

    public void GetStats21()
    {
        Stats_Panel[1].SetActive(true);
        image_Yes[3].enabled = true;
        image_Yes[4].enabled = false;
        image_Yes[5].enabled = false;
    }
    public void GetStats22()
    {
        Stats_Panel[1].SetActive(true);
        image_Yes[4].enabled = true;
        image_Yes[3].enabled = false;
        image_Yes[5].enabled = false;
    }
    public void GetStats23()
    {
        Stats_Panel[1].SetActive(true);
        image_Yes[5].enabled = true;
        image_Yes[3].enabled = false;
        image_Yes[4].enabled = false;
    }

    public void GetStats31()
    {
        Stats_Panel[2].SetActive(true);
        image_Yes[6].enabled = true;
        image_Yes[7].enabled = false;
        image_Yes[8].enabled = false;
    }
    public void GetStats32()
    {
        Stats_Panel[2].SetActive(true);
        image_Yes[7].enabled = true;
        image_Yes[6].enabled = false;
        image_Yes[8].enabled = false;
    }
    public void GetStats33()
    {
        Stats_Panel[2].SetActive(true);
        image_Yes[8].enabled = true;
        image_Yes[6].enabled = false;
        image_Yes[7].enabled = false;
    }

}
