/*
 * Moves the object back and forth along its local x axis at move units per second, leftward for
 * restartDelay seconds and then rightward for the same time.
 */
using UnityEngine;

public class LineRenderFly : MonoBehaviour
{
	
	private bool spin;
	private float restartTimer;
	
	public float restartDelay = 5.5f;
	public float move = 1f;
	
	void Start()
	{
		
		spin = true;
		
		
	}
	
	void Update ()
	{
		
		restartTimer += Time.deltaTime;
		
		
		if (spin) {
			
			transform.Translate (Vector3.left * move * Time.deltaTime);
			
			// Resetting the timer at each switch keeps both legs equally long.
			if (restartTimer >= restartDelay)
			{
				spin = false;
				restartTimer = 0;
				
			}
		}
		
		
		else {
			
			transform.Translate (Vector3.right * move * Time.deltaTime);
			
			if (restartTimer >= restartDelay)
			{
				spin = true;
				restartTimer = 0;
				
			}
		}
	}
}
