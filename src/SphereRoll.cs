using UnityEngine;

/// <summary>
/// On the DefenseCircle prefab that Defense parents to the hero. colyes is true while a shield is up;
/// when it turns false the circle removes itself.
/// </summary>
public class SphereRoll : MonoBehaviour
{
	public static bool colyes;

	void Update ()
	{
		if (!colyes) {
			Destroy (gameObject);
		}
	}
}
