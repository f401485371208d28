// Stand-in for Unity's engine services: time, input (set by the host each frame), screen,
// level loading, saved preferences, the log, resources and sound (a played sound is a printed
// line, as nothing here can be heard).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Space }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// What the player holds and presses this frame, as the host sets it.
	/// </summary>
	public static class Input
	{
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static List<Touch> touches = new List<Touch>();

		public static bool anyKey { get { return keys.Count > 0 || mouseDown; } }
		public static int touchCount { get { return touches.Count; } }

		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static Touch GetTouch (int index) { return touches[index]; }

		/// <summary>
		/// "Vertical": Up arrow +1, Down arrow -1; "Horizontal": Right arrow +1, Left arrow -1.
		/// </summary>
		public static float GetAxis (string axisName)
		{
			if (axisName == "Vertical") return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
			if (axisName == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
			return 0;
		}
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>
		/// Loads at the end of the frame, as Unity does (World.LoadPending).
		/// </summary>
		public static void LoadLevel (string name) { World.pending = name; }
	}

	/// <summary>
	/// Kept in memory, read from the file PlayerPrefs.txt in the working folder on first use and
	/// written back by Save, so that preferences survive a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		public static Dictionary<string, object> all
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(file))
						foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t')))
							values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : (object)line[2];
				}
				return values;
			}
		}

		public static int GetInt (string key) { object v; return all.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt (string key, int value) { all[key] = value; }
		public static string GetString (string key) { object v; return all.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString (string key, string value) { all[key] = value; }
		public static void DeleteAll () { all.Clear(); }

		public static void Save ()
		{
			File.WriteAllLines(file, all.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log (object message) { System.Console.WriteLine(message); }
	}

	public class AudioClip : Object
	{
	}

	public static class Resources
	{
		/// <summary>
		/// There are no sound files here: every name gives a blank clip of that name.
		/// </summary>
		public static Object Load (string path) { return new AudioClip { name = path }; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Prints "sound NAME" for a sound that would be heard; nothing while the volume is 0.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			if (AudioListener.volume > 0) Debug.Log("sound " + clip.name);
		}
	}
}
