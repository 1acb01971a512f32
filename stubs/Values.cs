// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): its values and services,
// with only the members that src/, example/ and tests/ use. What is the device's, the OS's or the
// renderer's prints a line, or writes a blank picture; PlayerPrefs keep their values for the run.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "{0:0.##} {1:0.##} {2:0.##}", x, y, z);
	}

	/// <summary>A rotation, kept as its Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green => new Color (0, 1, 0);
		public static Color white => new Color (1, 1, 1);
	}

	public enum KeyCode { None, Escape, F }

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Time
	{
		/// <summary>The frame's step times timeScale.</summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) => key == Host.key;
	}

	public static class Debug
	{
		public static void Log (object message) => System.Console.WriteLine (message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) => prefs.TryGetValue (key, out var v) && v is int i ? i : defaultValue;

		public static void SetInt (string key, int value) => prefs[key] = value;

		public static string GetString (string key, string defaultValue = "") => prefs.TryGetValue (key, out var v) && v is string s ? s : defaultValue;

		public static void SetString (string key, string value) => prefs[key] = value;

		public static void DeleteAll () => prefs.Clear ();
	}

	public static class Application
	{
		public static int loadedLevel => Host.names.IndexOf (Host.current);
		public static string loadedLevelName => Host.current;

		public static void LoadLevel (string name) => Host.LoadScene (name);

		public static void LoadLevel (int index) => Host.LoadScene (Host.names[index]);

		public static void OpenURL (string url) => Debug.Log ("Application.OpenURL " + url);

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			Host.Quit = true;
		}

		/// <summary>Writes a blank PNG of the screen's size times superSize, the renderer's part.</summary>
		public static void CaptureScreenshot (string filename, int superSize) =>
			Host.WriteBlankPng (filename, Host.ScreenWidth * superSize, Host.ScreenHeight * superSize);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName) => Host.LoadScene (sceneName);
	}
}
