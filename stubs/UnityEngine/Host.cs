// Stand-in for the Unity engine (not Unity): the host's part. It runs frames, holds input, builds
// scenes by build index, delivers contacts (physics is not simulated) and clears all state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine.SceneManagement
{
	public static class Host
	{
		internal const float step = 0.02f;
		internal static int frame;
		internal static bool quit;
		internal static AsyncOperation pendingLoad;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object target, float time)> destroys = new List<(Object, float)>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float wake;
		}

		public static bool Quitting => quit;

		public static void Register(int buildIndex, Action build) => scenes[buildIndex] = build;

		// An object kept out of the scene: the loop and FindWithTag don't see it.
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		// What the inspector does: sets a field, private or not, on a script.
		public static void SetField(object target, string field, object value) =>
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

		public static T Find<T>() where T : Component => objects.Where(Live).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();

		// Delivers a contact to both objects, as physics would: OnTrigger* get the other's Collider,
		// OnCollision* a Collision.
		public static void Touch(GameObject a, GameObject b, string message)
		{
			a.SendMessage(message, Contact(b, message));
			b.SendMessage(message, Contact(a, message));
		}

		static object Contact(GameObject other, string message) =>
			message.StartsWith("OnCollision") ? new Collision { gameObject = other } : other.GetComponent<Collider>();

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0 && !quit; i--)
				Frame();
		}

		public static void Frame()
		{
			frame++;
			if (pendingLoad != null)
				Load();
			// Start reaches every live script not yet started, and the update calls reach every
			// started one, even with enabled false; Unity skips disabled behaviours for all of
			// these, and it runs FixedUpdate on its own timestep rather than once per frame.
			foreach (MonoBehaviour b in Scripts())
				if (!b.started && Live(b.gameObject))
				{
					b.started = true;
					Message(b, "Start", null);
				}
			Call("FixedUpdate");
			Call("Update");
			RunRoutines();
			Call("LateUpdate");
			foreach (var d in destroys.ToArray())
				if (Due(d.time))
				{
					destroys.Remove(d);
					DestroyNow(d.target);
				}
		}

		static bool Due(float time) => Time.time + 0.0001f >= time;

		static void Call(string message)
		{
			foreach (MonoBehaviour b in Scripts())
				if (b.started && b && Live(b.gameObject))
					Message(b, message, null);
		}

		static MonoBehaviour[] Scripts() => objects.Where(Live).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

		internal static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);
		internal static bool Live(GameObject g) => g && g.activeInHierarchy && !Root(g).prefab;

		static void Load()
		{
			AsyncOperation load = pendingLoad;
			pendingLoad = null;
			foreach (GameObject g in objects.ToArray())
				if (!Root(g).prefab && !Root(g).kept)
					DestroyNow(g);
			Application.loadedLevel = load.level;
			// An index with no builder throws KeyNotFoundException here; Unity instead logs an
			// error for a scene missing from the build.
			scenes[load.level]();
			load.isDone = true;
		}

		internal static void Message(Component target, string name, object value)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { value } : null, null);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
			return new Coroutine();
		}

		static void Resume(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.wake = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				// Only a destroyed owner ends a routine here; Unity also stops a behaviour's
				// coroutines when its GameObject is deactivated.
				if (!r.owner)
					routines.Remove(r);
				else if (frame > r.frame && Due(r.wake))
					Resume(r);
			}
		}

		internal static void Destroy(Object target, float delay)
		{
			if (target)
				destroys.Add((target, Time.time + delay));
		}

		static void DestroyNow(Object target)
		{
			if (!target)
				return;
			if (target is GameObject g)
			{
				foreach (GameObject part in g.Tree().ToArray())
				{
					foreach (MonoBehaviour b in part.components.OfType<MonoBehaviour>().ToArray())
						Message(b, "OnDestroy", null);
					part.destroyed = true;
					part.components.ForEach(c => c.destroyed = true);
					objects.Remove(part);
				}
				g.transform.parent?.children.Remove(g.transform);
			}
			else if (target is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else
				target.destroyed = true;
		}

		// Copies the object with its children and components; fields that point inside the copied
		// hierarchy point at the copy.
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Component[] parts = copy.Tree().SelectMany(g => g.components).ToArray();
			foreach (Component c in parts)
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if (v is Object o && map.TryGetValue(o, out Object mapped))
							f.SetValue(c, mapped);
						else if (v is Object[] array)
						{
							var fresh = (Object[])array.Clone();
							for (int i = 0; i < fresh.Length; i++)
								if (fresh[i] is Object e && map.TryGetValue(e, out Object m))
									fresh[i] = m;
							f.SetValue(c, fresh);
						}
					}
			// Awake reaches each copy even under an inactive object; Unity waits until the object
			// is first active.
			foreach (Component c in parts)
				Message(c, "Awake", null);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the original's name, where Unity appends "(Clone)".
			var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component k = c.Copy();
				k.gameObject = copy;
				if (k is MonoBehaviour b)
					b.started = false;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		// Clears everything the engine holds, for a new start.
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				DestroyNow(g);
			routines.Clear();
			destroys.Clear();
			scenes.Clear();
			keys.Clear();
			buttons.Clear();
			axes.Clear();
			frame = 0;
			quit = false;
			pendingLoad = null;
			Application.loadedLevel = 0;
			PlayerPrefs.DeleteAll();
			Random.generator = new System.Random(0);
			Advertisement.testResult = ShowResult.Failed;
			Advertisement.gameId = null;
		}
	}
}
