// Stand-in for the Unity engine (not Unity): physics without simulation, animation, particles, sound and rendering state.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
		public void MovePosition(Vector3 position) => this.position = position;
		/// <summary>
		/// Mass is ignored here, while Unity's default ForceMode.Force divides by the body's mass,
		/// so the results match only at mass 1.
		/// </summary>
		public void AddForce(Vector3 force) => velocity += force * Host.step;
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		// The nearest active collider whose position lies within 0.5 of the ray's segment, other than
		// one at the origin: a ray does not report the collider it starts in.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			Vector3 d = direction * (1f / direction.magnitude);
			hitInfo = default;
			float nearest = float.MaxValue;
			foreach (Collider c in Host.objects.Where(Host.Live).SelectMany(g => g.components.OfType<Collider>()).ToArray())
			{
				Vector3 p = c.transform.position - origin;
				float along = Mathf.Clamp(p.x * d.x + p.y * d.y + p.z * d.z, 0f, maxDistance);
				if (p.magnitude > 0f && (p - d * along).magnitude <= 0.5f && along < nearest)
				{
					nearest = along;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		public void SetTrigger(string name) => parameters[name] = true;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out bool v) && v;
		internal override Component Copy()
		{
			var copy = (Animator)base.Copy();
			copy.parameters = new Dictionary<string, bool>(parameters);
			return copy;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		/// <summary>
		/// isPlaying stays true until Stop here; in Unity it turns false once a non-looping system
		/// finishes.
		/// </summary>
		public void Stop() => isPlaying = false;
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true once set, unlike Unity, where it turns false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		public Material material { get; private set; } = new Material();
		internal override Component Copy()
		{
			var copy = (Renderer)base.Copy();
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class LineRenderer : Renderer
	{
		public float startWidth, endWidth;
		public readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();

		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}
}
