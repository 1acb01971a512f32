// The host's side of the Unity engine stand-in, no Unity API: example/ and tests/ register the scenes,
// load the first, run frames and press keys with it. It calls the scripts' messages by name, as
// Unity does, and loads scenes, destroys objects and writes screenshots for the engine.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>One frame's time, in seconds.</summary>
		public const float Step = 0.02f;
		public const int ScreenWidth = 800, ScreenHeight = 480;
		/// <summary>Set when the game quits.</summary>
		public static bool Quit;

		internal static KeyCode key;
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static string current, pending;
		internal static readonly List<string> names = new List<string> ();
		internal static readonly List<GameObject> doomed = new List<GameObject> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		internal record Timer (MonoBehaviour owner, string name, float time, float rate)
		{
			public float left = time;
		}

		internal record Routine (MonoBehaviour owner, IEnumerator steps)
		{
			public float left;
		}

		/// <summary>Adds a scene to the build, in build order, with the code that builds it.</summary>
		public static void Register (string name, Action build)
		{
			if (!builders.ContainsKey (name))
				names.Add (name);
			builders[name] = build;
		}

		/// <summary>Replaces every object with the named scene now, and starts its scripts.</summary>
		public static void Load (string name)
		{
			scene = new List<GameObject> ();
			timers.Clear ();
			routines.Clear ();
			doomed.Clear ();
			current = name;
			pending = null;
			builders[name] ();
			StartPending ();
		}

		internal static void LoadScene (string name)
		{
			if (builders.ContainsKey (name))
				pending = name;
			else
				Console.WriteLine ("Error: scene '" + name + "' is not in the build");
		}

		public static void Press (KeyCode down)
		{
			key = down;
			Frame ();
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / Step); i > 0 && !Quit; i--)
				Frame ();
		}

		/// <summary>Starts what is new, updates every live script, runs what waits on time, then ends the frame.</summary>
		public static void Frame ()
		{
			StartPending ();
			// Every frame here lasts exactly Step seconds times Time.timeScale, whereas Unity's
			// deltaTime is the measured frame time.
			Time.deltaTime = Step * Time.timeScale;
			foreach (var script in Live ().Where (s => s.started))
				Call (script, "Update");
			foreach (var timer in timers.ToList ())
			{
				if ((timer.left -= Time.deltaTime) > 0)
					continue;
				if (timer.rate < 0)
					timers.Remove (timer);
				else
					timer.left += timer.rate;
				Call (timer.owner, timer.name);
			}
			foreach (var routine in routines.ToList ())
				if (routines.Contains (routine) && (routine.left -= Time.deltaTime) <= 0)
					Advance (routine);
			foreach (var gone in doomed.ToList ())
			{
				gone.transform.parent = null;
				Sweep (gone);
			}
			doomed.Clear ();
			if (pending != null)
				Load (pending);
			StartPending ();
			key = KeyCode.None;
		}

		static void Sweep (GameObject gone)
		{
			gone.destroyed = true;
			scene.Remove (gone);
			foreach (var child in gone.transform.children)
				Sweep (child.gameObject);
		}

		static IEnumerable<MonoBehaviour> Live () =>
			scene.ToList ().Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ().ToList ()).Where (s => s.enabled);

		static void StartPending ()
		{
			for (List<MonoBehaviour> fresh; (fresh = Live ().Where (s => !s.started).ToList ()).Count > 0;)
				foreach (var script in fresh.Where (s => s.enabled && s.gameObject.activeInHierarchy))
				{
					script.started = true;
					// Awake here runs only for an enabled script on an active object, just before
					// its Start. Unity calls Awake once the object is active, even when the script
					// is disabled.
					Call (script, "Awake");
					Call (script, "Start");
				}
		}

		internal static MethodInfo Method (object target, string name)
		{
			var key = (target.GetType (), name);
			if (!methods.TryGetValue (key, out var method))
				methods[key] = method = key.Item1.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method;
		}

		/// <summary>Calls a message by name; what it throws is printed as an error and the frame goes on.</summary>
		internal static void Call (Component target, string name, object arg = null)
		{
			var method = Method (target, name);
			if (method == null || target.gameObject.destroyed)
				return;
			try
			{
				method.Invoke (target, method.GetParameters ().Length == 0 ? null : new[] { arg });
			}
			catch (Exception e)
			{
				Report (e, target.GetType ().Name + "." + name);
			}
		}

		static void Report (Exception e, string where)
		{
			e = (e as TargetInvocationException)?.InnerException ?? e;
			Console.WriteLine ("Error in " + where + ": " + e.GetType ().Name + ": " + e.Message);
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator steps)
		{
			var routine = new Routine (owner, steps);
			routines.Add (routine);
			Advance (routine);
		}

		static void Advance (Routine routine)
		{
			bool more = false;
			try
			{
				more = !routine.owner.gameObject.destroyed && routine.steps.MoveNext ();
			}
			catch (Exception e)
			{
				Report (e, routine.owner.GetType ().Name + " coroutine");
			}
			// Only WaitForSeconds delays a coroutine here. Any other yielded value, such as a
			// Coroutine, resumes it on the next frame, whereas Unity would wait for that coroutine
			// to finish.
			routine.left = (routine.steps.Current as WaitForSeconds)?.seconds ?? 0;
			if (!more)
				routines.Remove (routine);
		}

		/// <summary>
		/// Writes a blank image of the given size instead of the screen's contents, unlike Unity's
		/// screenshot capture.
		/// </summary>
		internal static void WriteBlankPng (string path, int width, int height)
		{
			var rows = new MemoryStream ();
			using (var zlib = new ZLibStream (rows, CompressionLevel.Optimal, true))
				zlib.Write (new byte[(width + 1) * height]);
			var header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian (header, width);
			BinaryPrimitives.WriteInt32BigEndian (header.AsSpan (4), height);
			header[8] = 8;
			using var file = File.Create (path);
			file.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk (file, "IHDR", header);
			Chunk (file, "IDAT", rows.ToArray ());
			Chunk (file, "IEND", Array.Empty<byte> ());
		}

		static void Chunk (Stream file, string type, byte[] data)
		{
			var body = Encoding.ASCII.GetBytes (type).Concat (data).ToArray ();
			var number = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian (number, data.Length);
			file.Write (number);
			file.Write (body);
			uint crc = ~0u;
			foreach (var b in body)
			{
				crc ^= b;
				for (int bit = 0; bit < 8; bit++)
					crc = (crc >> 1) ^ (0xEDB88320u & (0u - (crc & 1)));
			}
			BinaryPrimitives.WriteUInt32BigEndian (number, ~crc);
			file.Write (number);
		}
	}
}
