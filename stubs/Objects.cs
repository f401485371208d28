// Stand-in for UnityEngine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour) and for the engine's player loop (World), which Unity itself runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// As in Unity, a destroyed object counts as false.
		/// </summary>
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public static void Destroy (Object obj)
		{
			if (!obj) return;
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				World.objects.Remove(go);
				foreach (Component c in go.components) c.destroyed = true;
			}
			else
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
			}
		}

		public static void Destroy (Object obj, float t)
		{
			World.destroys.Add(Tuple.Create(obj, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			World.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent (string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public static GameObject Find (string name)
		{
			return World.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return World.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
		}

		/// <summary>
		/// Calls the named method, public or not, on every script of the object.
		/// </summary>
		public void SendMessage (string methodName)
		{
			if (World.Send(this, methodName) == 0) throw new InvalidOperationException("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	// The scripts move in world space only.
	public enum Space { World }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// Nothing here has a parent, so local and world rotation are one.
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void Translate (Vector3 translation, Space relativeTo) { position = position + translation; }
		public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }

		/// <summary>
		/// Turns the forward axis to the target, keeping the world's up: no roll.
		/// </summary>
		public void LookAt (Transform target)
		{
			Vector3 d = (target.position - position).normalized;
			rotation = Quaternion.Euler(MathF.Asin(-d.y) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message) { Debug.Log(message); }

		public void Invoke (string methodName, float time)
		{
			World.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
		}

		/// <summary>
		/// Runs the routine to its first yield now; World resumes it when what it waits for is due.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			World.Resume(this, routine);
		}
	}

	/// <summary>
	/// The engine's player loop: the scene's objects, what is due later, and the frame step.
	/// </summary>
	public static class World
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static List<Tuple<MonoBehaviour, IEnumerator, float>> coroutines = new List<Tuple<MonoBehaviour, IEnumerator, float>>();
		internal static List<Tuple<Object, float>> destroys = new List<Tuple<Object, float>>();
		internal static string pending;
		/// <summary>
		/// The host's scene builder: makes the objects of the named scene.
		/// </summary>
		public static Action<string> build;

		static bool Alive (MonoBehaviour b) { return b && b.gameObject.activeSelf; }

		static IEnumerable<MonoBehaviour> Scripts (GameObject go)
		{
			return go.components.OfType<MonoBehaviour>().ToList();
		}

		static List<MonoBehaviour> Enabled ()
		{
			return objects.Where(o => o.activeSelf).SelectMany(Scripts).Where(b => b.enabled).ToList();
		}

		static bool Call (MonoBehaviour b, string methodName, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			return true;
		}

		/// <summary>
		/// Calls the method on each script of the object; returns how many had it.
		/// </summary>
		internal static int Send (GameObject go, string methodName, params object[] args)
		{
			int receivers = 0;
			foreach (MonoBehaviour b in Scripts(go))
				if (b && Call(b, methodName, args)) receivers++;
			return receivers;
		}

		static void CallEach (string methodName)
		{
			foreach (MonoBehaviour b in Enabled())
				if (Alive(b) && b.enabled) Call(b, methodName);
		}

		internal static void Resume (MonoBehaviour b, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			coroutines.Add(Tuple.Create(b, routine, Time.time + (wait == null ? 0 : wait.seconds)));
		}

		/// <summary>
		/// One frame of the given length in seconds, scaled by Time.timeScale.
		/// </summary>
		public static void Frame (float length)
		{
			Time.deltaTime = length * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Enabled())
			{
				if (b.started || !Alive(b)) continue;
				b.started = true;
				Call(b, "Start");
			}
			CallEach("Update");
			Physics.Step();
			CallEach("LateUpdate");
			foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
			{
				Event.current = new Event { type = type };
				CallEach("OnGUI");
			}
			foreach (var i in invokes.Where(i => i.Item3 <= Time.time).ToList())
			{
				invokes.Remove(i);
				if (i.Item1) Call(i.Item1, i.Item2);
			}
			foreach (var c in coroutines.Where(c => c.Item3 <= Time.time).ToList())
			{
				coroutines.Remove(c);
				if (Alive(c.Item1)) Resume(c.Item1, c.Item2);
			}
			foreach (var d in destroys.Where(d => d.Item2 <= Time.time).ToList())
			{
				destroys.Remove(d);
				Object.Destroy(d.Item1);
			}
			LoadPending();
		}

		/// <summary>
		/// Carries out Application.LoadLevel: clears the scene and builds the named one.
		/// </summary>
		public static void LoadPending ()
		{
			if (pending == null) return;
			foreach (GameObject o in objects.ToList()) Object.Destroy(o);
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			Physics.contacts.Clear();
			Application.loadedLevelName = pending;
			pending = null;
			build(Application.loadedLevelName);
		}
	}
}
