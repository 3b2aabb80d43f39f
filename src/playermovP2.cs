/*
 * Drives one hero: arrow keys or on-screen button flags walk it along its facing, jump it while a
 * wall contact counts as ground, lift it in WallUp zones and fire delayed shots. Speed, jump force
 * and evasion are static fields saved in PlayerPrefs, and Update copies them into instance fields
 * for FixedUpdate. Trigger tags pick the outcome: FireEnemy rolls against evasion, DefenseCube
 * adds a timed shield, and Finish wins. Death runs through OverG, while DamageLine reloads the
 * scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class playermovP2 : MonoBehaviour
{

    /// <summary>
    /// Shared by every instance and outside code; Update copies SpeedMp2 into moveSpeed and JumpHp2
    /// into turnSpeed, which FixedUpdate uses as walking speed and jump force.
    /// </summary>
    public static float SpeedMp2;
    public static float JumpHp2;

    public static int evasionP2;
    private int Rrandom;

    public float moveSpeed;

    public float turnSpeed;

    public int EvasionShow;
    private Animator anim;
    private bool faceLeft, faceRight;
    public float speedwallup;
    private Rigidbody rb;
    public bool grounded;
    public bool getup;

    public float doubleJump;
    public GameObject shot;   
    public Transform shotSpawn;
    private bool Magicfire;
    private int shots;
    private int shields;
    public AudioClip jumpAudio;
    public AudioClip weaponAudio;
    public GameObject DefenseCircle;
    public Transform Player;
    public GameObject explosion;  
    public GameObject _circle_explosion;
    public static int point;
    public float timestoper;
    private float timer;

    private float maxSpeed = 7.5f;
    private float maxJump = 54f;


    float leftRotation = 270.0f;
    float rightRotation = 90.0f;

    private ParticleSystem hitParticles;
    public float timeBetweenBullets = 0.15f;
    public UnityEngine.UI.Text[] Text;

    AudioSource playerAudio;
    bool left, right, jump, fire_f;



    bool isDead;
    void Start()
    {


        playerAudio = GetComponent<AudioSource>();


        anim = GetComponentInChildren<Animator>();

        rb = GetComponent<Rigidbody>();

        hitParticles = GetComponentInChildren<ParticleSystem>();

        

        faceLeft = false;
        faceRight = false;
        Magicfire = false;

        // Saved stats load with these defaults, and evasion with 0. They are written straight back
        // so the keys exist for later reads.
        JumpHp2 = PlayerPrefs.GetFloat("JumpHp2", maxJump);
        SpeedMp2 = PlayerPrefs.GetFloat("SpeedMp2", maxSpeed);
        evasionP2 = PlayerPrefs.GetInt("EvasionP2");
        

        PlayerPrefs.SetFloat("JumpHp2", JumpHp2);
        PlayerPrefs.SetFloat("SpeedMp2", SpeedMp2);
        PlayerPrefs.SetInt("EvasionP2", evasionP2);

        Text[0].text = " "  + SpeedMp2;
        Text[1].text = " " + JumpHp2;
        Text[2].text = " " + evasionP2;

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "WallJump" || col.tag == "WallCollor")
        {

            grounded = true;
            doubleJump = 0;
            anim.SetBool("isJumping", false);
           
        }

        if (col.tag == "FireEnemy")
        {
           
                        // Unity's integer Random.Range excludes its upper bound, so with evasionP2
                        // at 4 the roll is 1, 2 or 3 and one hit in three kills; a shield's 1000
                        // bonus makes it about one in a thousand.
                        Rrandom = Random.Range(1, evasionP2);
            switch (Rrandom)
            {
                case 1:
                    Debug.Log("case1-Dead");
                    OverG();
                    break;

                default:
                    break;

            }
        }


        if (col.tag == "PlayerPlus")
        {
            OverG();
        }
        if (col.tag == "DefenseCube")
        {
            Defense();
            Destroy(col.gameObject);
        }
        if (col.tag == "Finish")
        {
            // Saves the score through the UIObject-tagged component, plays the victory animation
            // and removes the goal so it triggers once.
            Done_Savelvlnumber win = GameObject.FindWithTag("UIObject").GetComponent<Done_Savelvlnumber>();
            win.SaveScore();
            anim.SetTrigger("Victory");
            Destroy(col.gameObject);
        }
    }
    
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "WallCollor") { return; }
        if (col.gameObject.tag == "WallJump")
        {
            
           Color32 _color = new Color32(100, 51, 255, 255);
            col.transform.GetComponent<Renderer>().material.color = _color;
            anim.SetBool("isJumping", false);


        }
        if (col.tag == "WallUp")
        {
            // Stays true only while inside a WallUp zone; FixedUpdate pushes up by speedwallup
            // each physics step until OnTriggerExit clears it.
            getup = true;
            anim.SetBool("isJumping", false);
            
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "WallJump")
        {
           
            col.transform.GetComponent<Renderer>().material.color = Color.white;

        }
        if (col.tag == "WallUp")
        {
            getup = false;
            anim.SetBool("isWallUp", false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
           // Time since the last shot; Shoot resets it, so holding fire shoots at most once every
           // timeBetweenBullets seconds, 0.15 by default.
           timer += Time.deltaTime;
        turnSpeed = JumpHp2;
        moveSpeed = SpeedMp2;
        EvasionShow = evasionP2;
        if ((Input.GetButton("Space") && timer >= timeBetweenBullets) || fire_f && timer >= timeBetweenBullets)
        {

            Shoot();
        }

    }




    /// <summary>
    /// Sets Magicfire before the delayed coroutine so walking stops at once, and counts the shot so
    /// overlapping coroutines keep that state.
    /// </summary>
    void Shoot()
    {
        timer = 0;
        Magicfire = true;
        shots++;

        anim.SetTrigger("isSpace2");     
        StartCoroutine(MagicFire());
    }

    IEnumerator MagicFire()
    {
        yield return new WaitForSeconds(0.25f);
        hitParticles.Stop();
        hitParticles.Play();
        Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
        playerAudio.clip = weaponAudio;
        playerAudio.Play();
        yield return new WaitForSeconds(0.5f);
        // Walking resumes only when the last pending shot ends: with two shots 0.15 seconds apart,
        // the first ends with shots at 1, and the second clears the flag.
        Magicfire = --shots > 0;
    }
    void FixedUpdate()
    {
        
        // Facing set by the flags below is applied at the start of the next physics step, so the
        // first step after a turn still moves along the old facing.
        if (faceLeft)
        {
            transform.eulerAngles = new Vector3(0.0f, leftRotation, 0.0f);

        }
        if (faceRight)
        {
            transform.eulerAngles = new Vector3(0.0f, rightRotation, 0.0f);
        }

        if (grounded)
        {
           
            // Force is added every physics step the key or button is held: at the default JumpHp2
            // of 54 that is 540 per step, and after ten steps doubleJump reaches 5 and jumping
            // stops until a wall resets it.
            if (Input.GetKey(KeyCode.UpArrow) || jump)
            {
               
                GetComponent<Rigidbody>().AddForce(Vector3.up * turnSpeed * 10);
                anim.SetBool("isJumping", true);
                doubleJump += 0.5f;
                Instantiate(_circle_explosion, transform.position, transform.rotation);
                playerAudio.clip = jumpAudio;
                playerAudio.Play();
            }
            if (doubleJump >= 5)
            {
                grounded = false;
            }
        }
     if (getup)
        {
            anim.SetBool("isWallUp", true);
            GetComponent<Rigidbody>().AddForce(Vector3.up * speedwallup);

        }
      
  if (!Magicfire)
        {
      
            if (Input.GetKey(KeyCode.LeftArrow) || left)
            {
                anim.SetBool("IsWalking", true);

                // Movement follows transform.forward, so direction comes from the facing set by
                // faceLeft and faceRight.
                rb.MovePosition(transform.position + transform.forward * moveSpeed * Time.deltaTime);

                faceLeft = true;
                faceRight = false;
            }
            // IsWalking is cleared whenever left is not held; the right branch runs after and sets
            // it again, so it stays true while right is held.
            if (!Input.GetKey(KeyCode.LeftArrow) && !left)
            {
                anim.SetBool("IsWalking", false);
            }

 if (Input.GetKey(KeyCode.RightArrow) || right)
            {
                rb.MovePosition(transform.position + transform.forward * moveSpeed * Time.deltaTime);
                faceRight = true;
                faceLeft = false;
                anim.SetBool("IsWalking", true);
            }
        }
    }

    public void OverG()
    {
        Instantiate(explosion, transform.position, transform.rotation);
        Done_Savelvlnumber gameOver = GameObject.FindWithTag("UIObject").GetComponent<Done_Savelvlnumber>();
        gameOver.GameOver();

        isDead = true;
        // Destroy takes effect at the end of the frame, so the transform below is still reachable.
        Destroy(gameObject);
        transform.FindChild("Player").gameObject.SetActive(false);


    }
    public void DamageLine()
    {

        isDead = true;
        Destroy(gameObject);
        Done_RespawnPlayersDontDestroy respawn = GameObject.FindWithTag("GameController").GetComponent<Done_RespawnPlayersDontDestroy>();
        respawn.OnStart();
        Application.LoadLevel(Application.loadedLevel);

    }
    public void Defense()
    {
        // Each DefenseCube adds one shield; SphereRoll.colyes stays true until every shield's
        // TimerStop has run.
        SphereRoll.colyes = true;
        shields++;

        (Instantiate(DefenseCircle, transform.position, transform.rotation) as GameObject).transform.parent = Player = GameObject.FindWithTag("Player").transform;
        StartCoroutine(TimerStop());
        Done_Savelvlnumber shield = GameObject.FindWithTag("UIObject").GetComponent<Done_Savelvlnumber>();
        shield.ShieldOn();
        evasionP2 += 1000;


    }
    IEnumerator TimerStop()
    {
        yield return new WaitForSeconds(timestoper);
        // After timestoper seconds one shield ends: colyes turns false only when the count reaches
        // zero, and that shield's 1000 evasion bonus is removed.
        SphereRoll.colyes = --shields > 0;
        evasionP2 -= 1000;
    }
    // The shields' TimerStop ends with the hero, so what it has not taken back yet goes here.
    void OnDestroy()
    {
        if (shields > 0)
        {
            SphereRoll.colyes = false;
            // evasionP2 is static and outlives this object, so with two shields still running it
            // drops by 2000 here.
            evasionP2 -= 1000 * shields;
        }
    }
    public void Refresh()
    {
        JumpHp2 = maxJump;
        PlayerPrefs.SetFloat("JumpHp2", JumpHp2);
        SpeedMp2 = maxSpeed;
        PlayerPrefs.SetFloat("SpeedMp2", SpeedMp2);
        evasionP2 = 0;
        PlayerPrefs.SetInt("EvasionP2", evasionP2);
    }
    public void StatsEvasion()
    {
        PlayerPrefs.SetFloat("JumpHp2", JumpHp2);
        Text[1].text = " " + JumpHp2;
        PlayerPrefs.SetFloat("SpeedMp2", SpeedMp2);
        Text[0].text = " " + SpeedMp2;
        PlayerPrefs.SetInt("EvasionP2", evasionP2);
        Text[2].text = " " + evasionP2;

    }
    public void VictoryV()
    {
        anim.SetTrigger("Victory");
    }

    // BUTTONS

    public void JumpUp()
    {
        // The *Up handlers set a flag and the *Down handlers clear it; FixedUpdate ORs left, right
        // and jump with the arrow keys, and Update ORs fire_f with Space.
        jump = true;
    }
    public void JumpDown()
    {
        jump = false;
        
    }

    public void FireUp()
    {
        fire_f = true;
     
    }
    public void FireDown()
    {
        fire_f = false;
        
    }
    public void LeftUp()
    {
        left = true;
    }

    public void LeftDown()
    {
        left = false;
        
    }

    public void RightUp()
    {
        right = true;
    }

    public void RightDown()
    {
        right = false;
       
    }


}
