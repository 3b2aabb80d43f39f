// Stand-in for the Unity engine (not Unity): time, input, saved settings, the application and the log.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// deltaTime is a constant 0.02 s here, unlike Unity, where it is the measured length of
		/// the last frame.
		/// </summary>
		public static float deltaTime => Host.step;
		public static float time => Host.frame * Host.step;
	}

	public enum KeyCode { UpArrow, LeftArrow, RightArrow }

	public static class Input
	{
		public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
		public static bool GetButton(string buttonName) => Host.buttons.Contains(buttonName);
		public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float v) ? v : 0f;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only for this process, unlike Unity, which saves them to disk
		/// across runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public class AsyncOperation
	{
		internal int level;
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) => LoadLevelAsync(index);
		public static AsyncOperation LoadLevelAsync(int index) => Host.pendingLoad = new AsyncOperation { level = index };
		public static void Quit() => Host.quit = true;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class SerializeField : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Coroutine { }
}
