using UnityEngine;

/// <summary>
/// The play area's boundary trigger: whatever leaves it is destroyed.
/// </summary>
public class Done_DestroyByBoundary : MonoBehaviour
{
	void OnTriggerExit (Collider other)
	{
		Destroy (other.gameObject);
	}
}
