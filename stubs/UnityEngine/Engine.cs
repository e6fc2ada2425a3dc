// Stand-in for the game engine's player loop and its services: Time, Input, PlayerPrefs, Screen,
// Application. Engine is not an engine type: it is the loop that the example drives, a frame at a
// time, 60 frames to a second of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> destroying = new List<Object> ();
		internal static Dictionary<int, Action> levels = new Dictionary<int, Action> ();
		internal static int level;
		internal static int? loading;
		internal static int frame;
		internal static double time;
		static List<Routine> routines = new List<Routine> ();

		class Routine { public MonoBehaviour owner; public IEnumerator steps; public int frame; public double due; }

		internal static void Log (string line) { Console.WriteLine (line); }

		/// <summary>Reads the saved PlayerPrefs and builds the level, as the engine does at launch.</summary>
		internal static void Launch (int first)
		{
			PlayerPrefs.Load ();
			Load (first);
		}

		/// <summary>One frame. What the player does, or the physics reports, comes in as input: after the
		/// frame's Start calls and before its Update calls, as the engine hands in events.</summary>
		internal static void Frame (Action input = null)
		{
			frame++;
			time += Time.deltaTime;
			List<MonoBehaviour> scripts = objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour s in scripts)
				if (!s.started && Live (s)) {
					s.started = true;
					s.Call ("Start");
				}
			if (input != null)
				input ();
			foreach (MonoBehaviour s in scripts)
				if (s.started && Live (s))
					s.Call ("Update");
			foreach (Routine r in routines.ToList ())
				if (r.owner.destroyed)
					routines.Remove (r);
				else if (frame >= r.frame && time + 1e-6 >= r.due)
					Step (r);
			foreach (MonoBehaviour s in scripts)
				if (s.started && Live (s))
					s.Call ("LateUpdate");
			Input.keysDown.Clear ();
			Input.touches = new Touch[0];
			foreach (Object o in destroying.ToList ())
				Remove (o);
			destroying.Clear ();
			if (loading.HasValue)
				Load (loading.Value);
		}

		static bool Live (MonoBehaviour s) { return !s.destroyed && s.enabled && s.gameObject.activeInHierarchy; }

		internal static void Run (MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			if (!r.steps.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = wait == null ? frame + 1 : 0;
			r.due = wait == null ? 0 : time + wait.seconds;
		}

		static void Remove (Object o)
		{
			GameObject go = o as GameObject;
			if (go == null) {
				Component c = (Component) o;
				c.gameObject.components.Remove (c);
				c.destroyed = true;
				return;
			}
			if (go.destroyed)
				return;
			Log ("destroyed " + go.name);
			go.transform.parent = null;
			foreach (GameObject g in objects.Where (g => g.transform.IsChildOf (go.transform)).ToList ()) {
				Gone (g);
				objects.Remove (g);
			}
		}

		static void Gone (GameObject g)
		{
			g.destroyed = true;
			g.components.ForEach (c => c.destroyed = true);
		}

		/// <summary>Every object goes and the level's builder makes its objects again.</summary>
		static void Load (int index)
		{
			loading = null;
			objects.ForEach (Gone);
			objects.Clear ();
			routines.Clear ();
			level = index;
			Log ("level " + index + " loaded");
			levels [index] ();
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum KeyCode { A, B, F, LeftArrow, RightArrow, UpArrow, DownArrow }

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public class Gyroscope
	{
		public Quaternion attitude = Quaternion.identity;
	}

	/// <summary>The example sets what the player does before each frame; keys and touches last one frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static Gyroscope gyro = new Gyroscope ();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
	}

	/// <summary>Saved to the file named by the PLAYERPREFS environment variable (playerprefs.txt by
	/// default), one "key TAB value" a line, and read back at the next launch.</summary>
	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, string> values = new SortedDictionary<string, string> ();

		static string path { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.txt"; } }

		internal static void Load ()
		{
			values.Clear ();
			if (File.Exists (path))
				foreach (string[] pair in File.ReadAllLines (path).Select (l => l.Split ('\t', 2)).Where (p => p.Length == 2))
					values [pair [0]] = pair [1];
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return values.ContainsKey (key) && int.TryParse (values [key], out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { values [key] = value.ToString (); }

		public static string GetString (string key, string defaultValue = "")
		{
			return values.ContainsKey (key) ? values [key] : defaultValue;
		}

		public static void Save ()
		{
			File.WriteAllLines (path, values.Select (v => v.Key + "\t" + v.Value));
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.level; } }

		/// <summary>Takes effect at the end of the frame; static fields keep their values.</summary>
		public static void LoadLevel (int index) { Engine.loading = index; }
	}
}
