/*
 * Holds the selected character number and spawns the matching prefab at playerSpawn when OnStart
 * is called. Start loads the selection from the numberPlayer PlayerPrefs key; the ChangePlayer
 * methods overwrite it in memory and in PlayerPrefs, so a later OnStart spawns the new choice.
 * Each spawn coroutine then calls Up on the main camera's camerasmothfolowplayer and, 1.5 seconds
 * later, calls a ButtonPack method on the Done_ButtonChange of the UIObject-tagged object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Done_RespawnPlayersDontDestroy : MonoBehaviour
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
    public GameObject[] Stats_Panel;
    public Image[] image_Yes;

    void Start()
    {
        numplayer = PlayerPrefs.GetInt("numberPlayer");
    }

    public void OnStart()
    {

        // Only 0, 2 and 3 spawn a character, mapping to Player1, Player2 and Player3; any other
        // stored value leaves the scene without one.
        if (numplayer == 0)
        {

            StartCoroutine(Players());
        }
        if (numplayer == 2)
        {
            StartCoroutine(Players2());
        }
        if (numplayer == 3)
        {
            StartCoroutine(Players3());
        }

    }

    IEnumerator Players()
    {
        // Code after this yield runs on a later resumption, not inside the StartCoroutine call in
        // OnStart.
        yield return new WaitForSeconds(0f);
        Instantiate(Player1, playerSpawn.position, playerSpawn.rotation);

        camerasmothfolowplayer camera = GameObject.FindWithTag("MainCamera").GetComponent<camerasmothfolowplayer>();
        camera.Up();
        // The camera and UI objects are looked up by tag at each step, so they must exist and
        // carry those components when that step runs.
        yield return new WaitForSeconds(1.5f);
        Done_ButtonChange PackButton = GameObject.FindWithTag("UIObject").GetComponent<Done_ButtonChange>();
        PackButton.ButtonPack1();
    }
    IEnumerator Players2()
    {

        yield return new WaitForSeconds(0f);
        Instantiate(Player2, playerSpawn.position, playerSpawn.rotation);

        camerasmothfolowplayer camera = GameObject.FindWithTag("MainCamera").GetComponent<camerasmothfolowplayer>();
        camera.Up();
        yield return new WaitForSeconds(1.5f);
        Done_ButtonChange PackButton = GameObject.FindWithTag("UIObject").GetComponent<Done_ButtonChange>();
        PackButton.ButtonPack2();
    }
    IEnumerator Players3()
    {
        yield return new WaitForSeconds(0f);
        Instantiate(Player3, playerSpawn.position, playerSpawn.rotation);

        camerasmothfolowplayer camera = GameObject.FindWithTag("MainCamera").GetComponent<camerasmothfolowplayer>();
        camera.Up();
        yield return new WaitForSeconds(1.5f);
        Done_ButtonChange PackButton = GameObject.FindWithTag("UIObject").GetComponent<Done_ButtonChange>();
        PackButton.ButtonPack3();
    }

    public void ChangePlayer0()
    {


        numberPlayer = 0;
        // numplayer is updated along with numberPlayer because OnStart reads numplayer, not
        // PlayerPrefs.
        numplayer = numberPlayer;
        PlayerPrefs.SetInt("numberPlayer", numberPlayer);
    }

    public void ChangePlayer1()
    {

        numberPlayer = 2;
        numplayer = numberPlayer;
        PlayerPrefs.SetInt("numberPlayer", numberPlayer);
    }
    public void ChangePlayer2()
    {

        numberPlayer = 3;
        numplayer = numberPlayer;
        PlayerPrefs.SetInt("numberPlayer", numberPlayer);
    }
}
