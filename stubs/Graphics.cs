// Stand-in for what Unity draws: GUI elements, skins, GUI events, animation, animator, particles and
// editor gizmos. Nothing is rendered; each keeps the state the scripts set, for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Font : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>
		/// Unity 4: the object's position as a fraction of the screen, plus pixelInset.
		/// </summary>
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle box = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color;
		public static Matrix4x4 matrix;
	}

	public enum EventType { Layout, Repaint }

	/// <summary>
	/// The GUI event that OnGUI is called for: each frame a layout, then a repaint.
	/// </summary>
	public class Event
	{
		public static Event current;
		public EventType type;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		public string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play (string animation) { playing = animation; }
		public void CrossFade (string animation, float fadeLength = 0.3f) { playing = animation; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger (string name, int value) { integers[name] = value; }
		public int GetInteger (string name) { int v; integers.TryGetValue(name, out v); return v; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play () { isPlaying = true; }
	}

	/// <summary>
	/// Gizmos are drawn in the editor only; here they draw nothing.
	/// </summary>
	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere (Vector3 center, float radius) { }
		public static void DrawLine (Vector3 from, Vector3 to) { }
	}
}
