/*
 * Drives a Rigidbody hero from the arrow keys and Space, or from flags set by the public button
 * methods. FixedUpdate turns, walks, jumps and climbs, and Update fires shots on a cooldown. The
 * trigger callbacks set the grounded and climbing state those steps read, and they decide whether
 * enemy fire kills by a roll against evasion. Speed, jump and evasion are static fields shared by
 * every instance: they are loaded from and saved to PlayerPrefs and shown in three Text labels.
 * Each shield adds 1000 evasion for timestoper seconds.
 */
using UnityEngine;
using System.Collections;

public class playermov : MonoBehaviour
{
	public static float SpeedM;
	public static float JumpH;
	public static int evasion;	
	private int Rrandom;
	private float maxSpeed = 6.5f;
	private float maxJump = 50f;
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
	/// Rises by 0.5 for each physics step the jump is held while grounded. At 5 the jump ends until
	/// a wall trigger resets it.
	/// </summary>
	public float doubleJump;	
	public GameObject shot;
	public Transform shotSpawn;
	public float timeBetweenBullets = 0.15f;
	bool Magicfire = false;
	/// <summary>
	/// Count of shots still running in MagicFire. While it is above zero, Magicfire stays true and
	/// walking is blocked.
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
	/// Needs at least three entries, in this order: speed, jump height, evasion.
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
		// A missing key falls back to its default (evasion to 0). Writing the values straight back
		// makes every key exist afterwards.
		JumpH = PlayerPrefs.GetFloat("JumpH", maxJump);
		SpeedM = PlayerPrefs.GetFloat("SpeedM", maxSpeed);
		evasion = PlayerPrefs.GetInt("Evasion");	
		PlayerPrefs.SetFloat("JumpH", JumpH);
		PlayerPrefs.SetFloat("SpeedM", SpeedM);
		PlayerPrefs.SetInt("Evasion", evasion);
		Text[0].text = " "+SpeedM;
		Text[1].text = " "+JumpH;
		Text[2].text = " "+evasion;		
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
				// Unity's integer Range excludes its upper bound. With evasion 10 the roll is 1 to
				// 9, so one hit in nine kills; with one shield it is 1 to 1009.
				Rrandom = UnityEngine.Random.Range(1, evasion);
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
		// Returns before the other checks, so a WallCollor trigger never tints anything or starts
		// a climb.
		if(col.gameObject.tag == "WallCollor") {											
			return;						
		}						
		if(col.gameObject.tag == "WallJump") {						
				Color32 NewColor = new Color32 (100, 51, 255, 255);
				col.transform.GetComponent<Renderer>().material.color = NewColor;									
				anim.SetBool ("isJumping", false);							
		}		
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
		turnSpeed = JumpH;	
		moveSpeed = SpeedM;
		EvasionShow = evasion;
		
		// && binds tighter than ||, so either Space or the fire flag can shoot, each only once
		// timer has reached timeBetweenBullets.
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
	/// The shot spawns 0.25 s after firing and the walk lock lifts 0.5 s later. With shots fired at
	/// 0 and 0.15 s, the first coroutine only drops shots to 1 at 0.75 s, and the second clears
	/// Magicfire at 0.9 s.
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
		// Uses the flags from the previous step, so a turn shows one physics step after the key
		// press.
		if ( faceLeft == true)  {
			transform.eulerAngles = new Vector3 (0, leftRotation, 0);			
		} 
		else if ( faceRight == true) {
			transform.eulerAngles = new Vector3 (0, rightRotation, 0);			
		}
		if(grounded) {			
			// The force is JumpH times 10 per held step, so 500 upward with the default 50.
			if(Input.GetKey(KeyCode.UpArrow) || jump) {	
				GetComponent<Rigidbody> ().AddForce (Vector3.up * turnSpeed*10);							
				doubleJump+=0.5f;					
				anim.SetBool ("isJumping", true);
				Instantiate (_circle_explosion, transform.position, transform.rotation);
				playerAudio.clip = jumpAudio;
				playerAudio.Play();
			}		
			// At 0.5 per step this is reached after ten held steps.
			if(doubleJump >= 5)
			{
			grounded = false;
			}			
		}
		if(getup) {			
			anim.SetBool("isWallUp", true);
			GetComponent<Rigidbody> ().AddForce (Vector3.up * speedwallup);
		}				
		// Walking follows transform.forward, so the facing rotation decides the direction.
		if(!Magicfire) {
			if(Input.GetKey(KeyCode.LeftArrow) || left) {						
						anim.SetBool ("IsWalking", true);
						rb.MovePosition (transform.position + transform.forward * moveSpeed * Time.deltaTime);							
						faceLeft = true;
						faceRight = false;
					}
			// Runs before the right-arrow check, so holding right still ends the step with
			// IsWalking true.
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
		// Unity defers destruction to the end of the frame, so the child lookup below still works.
		Destroy (gameObject);
		transform.FindChild ("Player").gameObject.SetActive (false);
	}		
	public void DamageLine()
	{
		isDead = true;
		Destroy (gameObject);
		Done_RespawnPlayersDontDestroy respawn = GameObject.FindWithTag ("GameController").GetComponent<Done_RespawnPlayersDontDestroy>();
		respawn.OnStart ();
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
		evasion = evasion + 1000;				
	}
	IEnumerator TimerStop()
	{
		yield return new WaitForSeconds (timestoper);
		// The flag stays on while any other shield is still running.
		SphereRoll.colyes = --shields > 0;
		evasion = evasion - 1000;
	}
	// The shields' TimerStop ends with the hero, so what it has not taken back yet goes here.
	void OnDestroy()
	{
		if (shields > 0) {
			SphereRoll.colyes = false;
			evasion = evasion - 1000 * shields;
		}
	}	
	public void Refresh()
	{
		// Only stores the defaults. The labels change on the next StatsEvasion or Start.
		JumpH = maxJump;
		PlayerPrefs.SetFloat("JumpH", JumpH);
		SpeedM = maxSpeed;
		PlayerPrefs.SetFloat("SpeedM", SpeedM);
		evasion = 0;	
		PlayerPrefs.SetInt("Evasion", evasion);
	}	
	public void StatsEvasion()
	{
		PlayerPrefs.SetFloat("JumpH", JumpH);
		Text[1].text = " "+JumpH;
		PlayerPrefs.SetFloat("SpeedM", SpeedM);
		Text[0].text = " "+SpeedM;
		PlayerPrefs.SetInt("Evasion", evasion);
		Text[2].text = " "+evasion;	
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
	/// Each Up method sets a flag and its Down method clears it. left, right and jump are OR'd with
	/// the arrow keys in FixedUpdate, and fire_f with Space in Update.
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
