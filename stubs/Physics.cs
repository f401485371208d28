// Stand-in for Unity's physics engine and cameras: box colliders that never turn, contacts sent
// as OnTriggerEnter / OnCollisionEnter / OnCollisionStay, rigidbodies that drift with their
// velocity (no gravity), ray casts and a perspective camera's screen rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// An axis-aligned box of the given size centred at its object.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal Vector3 min { get { return transform.position - size / 2; } }
		internal Vector3 max { get { return transform.position + size / 2; } }

		internal bool Overlaps (Collider other)
		{
			return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y && min.z < other.max.z && other.min.z < max.z;
		}
	}

	public class CharacterController : Collider
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce (Vector3 force) { velocity = velocity + force * Time.deltaTime; }
	}

	public class Collision
	{
		public GameObject gameObject;
		public Rigidbody rigidbody;

		internal Collision (Collider other)
		{
			gameObject = other.gameObject;
			rigidbody = gameObject.rigidbody;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

		static List<Collider> Colliders ()
		{
			return World.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider>()).ToList();
		}

		/// <summary>
		/// Moves the rigidbodies, then tells the scripts of both sides of each contact: a trigger on
		/// entering only, a collision on the first frame (Enter) and each frame after (Stay).
		/// </summary>
		internal static void Step ()
		{
			foreach (Rigidbody body in World.objects.Where(o => o.activeSelf).Select(o => o.rigidbody).Where(b => b).ToList())
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			List<Collider> colliders = Colliders();
			var touching = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a || !b || !a.Overlaps(b)) continue;
					var pair = Tuple.Create(a, b);
					touching.Add(pair);
					bool known = contacts.Contains(pair);
					if (a.isTrigger || b.isTrigger)
					{
						if (known) continue;
						World.Send(a.gameObject, "OnTriggerEnter", b);
						World.Send(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						string message = known ? "OnCollisionStay" : "OnCollisionEnter";
						World.Send(a.gameObject, message, new Collision(b));
						if (b) World.Send(b.gameObject, message, new Collision(a));
					}
				}
			contacts = touching;
		}

		/// <summary>
		/// The nearest collider the ray enters within distance (slab test on each box).
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = distance };
			bool found = false;
			foreach (Collider c in Colliders())
			{
				float near = 0, far = distance;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { c.min.x, c.min.y, c.min.z }, hi = { c.max.x, c.max.y, c.max.z };
				for (int k = 0; k < 3 && near <= far; k++)
				{
					if (d[k] == 0)
					{
						if (o[k] < lo[k] || o[k] > hi[k]) far = -1;
						continue;
					}
					float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hitInfo.distance)
				{
					hitInfo = new RaycastHit { transform = c.transform, distance = near };
					found = true;
				}
			}
			return found;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>
		/// The camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		/// <summary>
		/// The ray from the camera through a screen pixel (origin bottom left).
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			float tan = MathF.Tan(fieldOfView / 2 * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
			Vector3 view = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * view);
		}
	}
}
