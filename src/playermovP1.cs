/*
 * Drives a Rigidbody hero from the arrow keys and Space, or from public button flags. Its stats
 * live in the p1 statics and the JumpHp1, SpeedMp1 and EvasionP1 keys, with defaults of 52 and 7,
 * so they stay apart from playermov's. FixedUpdate turns, walks, jumps and climbs, and Update
 * shoots on a cooldown. Trigger callbacks set the grounded and climbing flags those steps read,
 * and they roll enemy fire against evasionP1. A shield adds 1000 evasion for timestoper seconds.
 */
using UnityEngine;
using System.Collections;

public class playermovP1 : MonoBehaviour
{
	public static float SpeedMp1;
	public static float JumpHp1;
	public static int evasionP1;	
	private int Rrandom;
	private float maxSpeed = 7f;
	private float maxJump = 52f;
	public float moveSpeed;
	public float turnSpeed;
	public int EvasionShow;
	float leftRotation = 270f;
	float rightRotation = 90f;	
	private Animator anim;
	bool faceLeft = false;
	bool faceRight = false;
	public float speedwallup;
	private Rigidbody rb;
	public bool grounded;
	public bool getup;
	/// <summary>
	/// Rises by 0.5 for each physics step the jump is held while grounded. At 5, jumping stops
	/// until a wall trigger resets it.
	/// </summary>
	public float doubleJump;	
	public GameObject shot;
	public Transform shotSpawn;
	public float timeBetweenBullets = 0.15f;
	public Transform target;
	bool Magicfire = false;
	/// <summary>
	/// Number of MagicFire coroutines not yet finished. Magicfire, which blocks walking, is cleared
	/// only when this falls to zero.
	/// </summary>
	int shots;
	int shields;
	public AudioClip jumpAudio;
	public AudioClip weaponAudio;
	public GameObject DefenseCircle;
	public Transform Player;	
	public GameObject explosion;
	public GameObject _circle_explosion;
	public static int point;
	public float timestoper;
	private float timer;
	private ParticleSystem hitParticles;
	/// <summary>
	/// Needs three entries: speed, then jump height, then evasion.
	/// </summary>
	public UnityEngine.UI.Text[] Text;
	private AudioSource playerAudio;
	
	void Start()
	{
		playerAudio = GetComponent <AudioSource>();
		anim = GetComponentInChildren<Animator>();
		rb = GetComponent <Rigidbody> ();
		hitParticles = GetComponentInChildren<ParticleSystem>();
		faceLeft = false;
		faceRight = false;
		Magicfire = false;
		// A missing key falls back to its default, and evasion to 0. Saving the values right away
		// creates any missing keys.
		JumpHp1 = PlayerPrefs.GetFloat("JumpHp1", maxJump);
		SpeedMp1 = PlayerPrefs.GetFloat("SpeedMp1", maxSpeed);
		evasionP1 = PlayerPrefs.GetInt("EvasionP1");	
		PlayerPrefs.SetFloat("JumpHp1", JumpHp1);
		PlayerPrefs.SetFloat("SpeedMp1", SpeedMp1);
		PlayerPrefs.SetInt("EvasionP1", evasionP1);
		Text[0].text = " "+SpeedMp1;
		Text[1].text = " "+JumpHp1;
		Text[2].text = " "+evasionP1;		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "WallJump" || col.tag == "WallCollor")
		{			
			grounded = true;			
			doubleJump = 0;					
			anim.SetBool ("isJumping", false);	
		}				
		if(col.tag == "FireEnemy")
		{			
				// The upper bound is exclusive for integers. With evasionP1 at 10 the roll is 1 to
				// 9, and only a roll of 1 kills; one shield widens this to 1 to 1009.
				Rrandom = UnityEngine.Random.Range(1, evasionP1);
				switch (Rrandom)
				{
					case 1:
					Debug.Log ("case1-Dead");					
					OverG();			
					break;
					default:					
					break;
				}				
		} 		
		if(col.tag == "PlayerPlus") {										
			OverG();							
		}									
		if(col.tag == "DefenseCube") {
			Defense();
			Destroy (col.gameObject);				
		
		}		
		if(col.tag == "Finish")
		{
			Done_Savelvlnumber Score = GameObject.FindWithTag ("UIObject").GetComponent<Done_Savelvlnumber>();
			Score.SaveScore ();
			anim.SetTrigger("Victory");
			Destroy (col.gameObject);
		}
	}
	void OnTriggerStay(Collider col)
	{				
		// This early return skips the tint and climb checks for a WallCollor trigger.
		if(col.gameObject.tag == "WallCollor") {											
			return;						
		}						
		if(col.gameObject.tag == "WallJump") {						
				Color32 NewColor = new Color32 (100, 51, 255, 255);
				col.transform.GetComponent<Renderer>().material.color = NewColor;									
				anim.SetBool ("isJumping", false);							
		}		
			// While getup holds, FixedUpdate pushes upward every step until OnTriggerExit clears
			// it.
			if(col.tag == "WallUp")
		{				
			anim.SetBool ("isJumping", false);	
			getup = true;
		}		
	}	
	void OnTriggerExit(Collider col)
	{		
		if(col.gameObject.tag == "WallJump") {						
				col.transform.GetComponent<Renderer>().material.color = Color.white;
		}				
		if(col.tag == "WallUp")
		{					
			anim.SetBool ("isWallUp", false);
			getup = false;
		}
	}
	
	void Update()
	{
		timer += Time.deltaTime;		
		turnSpeed = JumpHp1;	
		moveSpeed = SpeedMp1;
		EvasionShow = evasionP1;
		
		// Read as (Space and cooldown) or (fire flag and cooldown), since && binds tighter than
		// ||.
		if(Input.GetButton("Space") && timer >= timeBetweenBullets || fire_f && timer >= timeBetweenBullets)
		{
			Shoot();		
		}	
	}	
	void Shoot ()
	{
		timer = 0;
		Magicfire = true;
		shots++;
		anim.SetTrigger ("isSpace2");		
		StartCoroutine (MagicFire ());
	}	
	/// <summary>
	/// A shot fired at 0 s spawns at 0.25 s and decrements shots at 0.75 s. A second shot at 0.15 s
	/// keeps Magicfire true until 0.9 s.
	/// </summary>
	IEnumerator MagicFire ()
	{
		yield return new WaitForSeconds (0.25f);
		hitParticles.Stop();
		hitParticles.Play();
		Instantiate (shot, shotSpawn.position, shotSpawn.rotation);
		playerAudio.clip = weaponAudio;
		playerAudio.Play();		
		yield return new WaitForSeconds (0.5f);
		Magicfire = --shots > 0;
	}	
	
	void FixedUpdate()
	{		
		// Facing comes from the last step's flags, so a new direction shows one step late.
		if ( faceLeft == true)  {
			transform.eulerAngles = new Vector3 (0, leftRotation, 0);			
		} 
		else if ( faceRight == true) {
			transform.eulerAngles = new Vector3 (0, rightRotation, 0);			
		}
		if(grounded) {			
			// The upward force is JumpHp1 times 10 each held step, so 520 with the default 52.
			if(Input.GetKey(KeyCode.UpArrow) || jump) {	
				GetComponent<Rigidbody> ().AddForce (Vector3.up * turnSpeed*10);							
				doubleJump+=0.5f;					
				anim.SetBool ("isJumping", true);
				Instantiate (_circle_explosion, transform.position, transform.rotation);
				playerAudio.clip = jumpAudio;
				playerAudio.Play();
			}		
			// Ten held steps of 0.5 reach this limit.
			if(doubleJump >= 5)
			{
			grounded = false;
			}			
		}
		if(getup) {			
			anim.SetBool("isWallUp", true);
			GetComponent<Rigidbody> ().AddForce (Vector3.up * speedwallup);
		}				
		// The move goes along transform.forward, so the rotation set above picks left or right.
		if(!Magicfire) {
			if(Input.GetKey(KeyCode.LeftArrow) || left) {						
						anim.SetBool ("IsWalking", true);
						rb.MovePosition (transform.position + transform.forward * moveSpeed * Time.deltaTime);							
						faceLeft = true;
						faceRight = false;
					}
			// The right-arrow branch below runs after this, so holding right leaves IsWalking
			// true.
			if(!Input.GetKey(KeyCode.LeftArrow) && !left) {	
					anim.SetBool ("IsWalking", false);				
			}		
			if(Input.GetKey(KeyCode.RightArrow) || right) {
						rb.MovePosition (transform.position + transform.forward * moveSpeed * Time.deltaTime);
						faceRight = true;
						faceLeft = false;	
						anim.SetBool ("IsWalking", true);										
			}					
		}		
	}	
	public void OverG()
	{
		Instantiate (explosion, transform.position, transform.rotation);		
		Done_Savelvlnumber Score = GameObject.FindWithTag ("UIObject").GetComponent<Done_Savelvlnumber>();
		Score.GameOver ();
		isDead = true;
		// Destruction happens at the end of the frame, so FindChild below still finds the child.
		Destroy (gameObject);
		transform.FindChild ("Player").gameObject.SetActive (false);
	}		
	public void DamageLine()
	{
		isDead = true;
		Destroy (gameObject);
		Done_RespawnPlayersDontDestroy respawn = GameObject.FindWithTag ("GameController").GetComponent<Done_RespawnPlayersDontDestroy>();
		respawn.OnStart ();
		// Static stats survive the reload, and Start reads them from PlayerPrefs again.
		Application.LoadLevel (Application.loadedLevel);	
	}		
	public void Defense()
	{		
		SphereRoll.colyes = true;
		shields++;
		GameObject clone = Instantiate (DefenseCircle, transform.position, transform.rotation) as GameObject;
		clone.transform.parent = Player = GameObject.FindWithTag ("Player").transform;
		StartCoroutine (TimerStop ());
		Done_Savelvlnumber Score = GameObject.FindWithTag ("UIObject").GetComponent<Done_Savelvlnumber>();
		Score.ShieldOn ();
		evasionP1 = evasionP1 + 1000;				
	}
	IEnumerator TimerStop()
	{
		yield return new WaitForSeconds (timestoper);
		// colyes stays true while another shield is still counted.
		SphereRoll.colyes = --shields > 0;
		evasionP1 = evasionP1 - 1000;
	}
	// The shields' TimerStop ends with the hero, so what it has not taken back yet goes here.
	void OnDestroy()
	{
		if (shields > 0) {
			SphereRoll.colyes = false;
			evasionP1 = evasionP1 - 1000 * shields;
		}
	}	
	public void Refresh()
	{
		// The labels are not updated here; they change on the next StatsEvasion or Start.
		JumpHp1 = maxJump;
		PlayerPrefs.SetFloat("JumpHp1", JumpHp1);
		SpeedMp1 = maxSpeed;
		PlayerPrefs.SetFloat("SpeedMp1", SpeedMp1);
		evasionP1 = 0;	
		PlayerPrefs.SetInt("EvasionP1", evasionP1);
	}	
	public void StatsEvasion()
	{
		// Saves the current static values and shows them in the labels.
		PlayerPrefs.SetFloat("JumpHp1", JumpHp1);
		Text[1].text = " "+JumpHp1;
		PlayerPrefs.SetFloat("SpeedMp1", SpeedMp1);
		Text[0].text = " "+SpeedMp1;
		PlayerPrefs.SetInt("EvasionP1", evasionP1);
		Text[2].text = " "+evasionP1;	
	}		
	public void VictoryV()
	{
		anim.SetTrigger("Victory");	
	}
	
	//controllers ------------------------------------------------------ //			
	bool left;
	bool right;
	bool jump;
	bool fire_f;
	bool isDead;
	/// <summary>
	/// Up sets the flag and Down clears it. FixedUpdate ORs left, right and jump with the arrow
	/// keys, and Update ORs fire_f with Space.
	/// </summary>
	public void JumpUp()
	{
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
