/*
 * Destroys its own game object lifetime seconds after Start runs.
 */
using UnityEngine;

public class Done_DestroyByTime : MonoBehaviour
{
	public float lifetime;

	private void Start()
	{
		Destroy(base.gameObject, this.lifetime);
	}
}
