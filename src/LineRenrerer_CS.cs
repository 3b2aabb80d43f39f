/*
 * Shows a line from this object and casts a 9-unit ray straight up each frame, calling OverG on
 * any playermov, playermovP1 or playermovP2 it hits. Once restartTimer reaches restartDelay, the
 * line hides and MagicFire restarts the cycle 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class LineRenrerer_CS : MonoBehaviour
{
	
	private LineRenderer lineRender;
	private bool line = false;
	
	public float restartDelay = 2.5f;
	public float restartTimer;
	
	private Ray shootRay;
	private RaycastHit hit;
	
	private float range = 9;
	
	
	void Start()
	{
		
		lineRender = GetComponent<LineRenderer> ();
		
		lineRender.SetWidth (0.05f, 0.05f);
	}
	
	IEnumerator MagicFire () {
		
		yield return new WaitForSeconds (1.5f);
		line = false;
		restartTimer = 0;
		yield return null;
		
	}
	
	
	void Update ()
	{
		
		restartTimer += Time.deltaTime;
		
		
		if (restartTimer >= restartDelay) {
			
			// MagicFire clears line and zeroes the timer after 1.5 seconds, which ends the hidden
			// phase.
			StartCoroutine (MagicFire());
			
			line = true;
			
			lineRender.enabled = false;
		}
		
		// While line is true, the beam stays hidden and no hits are checked.
		if (line)
			return;
		
		lineRender.enabled = true;
		
		// Only the start point is set here, so the end point keeps whatever the LineRenderer
		// already holds.
		lineRender.SetPosition (0, transform.position);
		
		
		shootRay.origin = transform.position;
		shootRay.direction = transform.forward;
		
		
		// Casts along world up, not the object's forward, and sees only the first collider within
		// range.
		if (Physics.Raycast (transform.position, Vector3.up, out hit, range)) {
			
			playermov player = hit.collider.GetComponent<playermov> ();
			
			
			playermovP1 player1 = hit.collider.GetComponent<playermovP1> ();
			playermovP2 player2 = hit.collider.GetComponent<playermovP2> ();
			
			if (player != null) {
				
				player.OverG();
				
			}
			
			if (player1 != null) {
				
				
				player1.OverG ();
			}
			
			if (player2 != null) {
				
				
				player2.OverG ();
			}
			
		}
		
	}

	void LineR () {}
}
