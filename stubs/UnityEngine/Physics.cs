// Stand-in for the game engine's physics: colliders as boxes that stand upright whatever their
// turn, Physics.Raycast against them, a CharacterController that stops on what lies below it, and
// a Rigidbody that only holds its settings. Contacts are not found here: the example hands them in
// as the engine's physics would report them (OnTriggerEnter, OnCollisionEnter, ...).
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center;
		internal Vector3 size;

		internal bool Contains (Vector3 p)
		{
			return Math.Abs (p.x - center.x) <= size.x / 2 && Math.Abs (p.y - center.y) <= size.y / 2 && Math.Abs (p.z - center.z) <= size.z / 2;
		}

		/// <summary>How far along the ray the box begins, or infinity where the ray misses it.</summary>
		internal float Distance (Vector3 origin, Vector3 d)
		{
			float near = 0, far = float.PositiveInfinity;
			float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, c = { center.x, center.y, center.z }, s = { size.x, size.y, size.z };
			for (int i = 0; i < 3; i++) {
				float a = (c [i] - s [i] / 2 - o [i]) / dir [i], b = (c [i] + s [i] / 2 - o [i]) / dir [i];
				if (float.IsNaN (a) || float.IsNaN (b))
					continue;
				near = Math.Max (near, Math.Min (a, b));
				far = Math.Min (far, Math.Max (a, b));
			}
			return near <= far ? near : float.PositiveInfinity;
		}
	}

	public class Collider : Behaviour
	{
		/// <summary>The box's size, one unit each way unless the scene sets it.</summary>
		public Vector3 size = new Vector3 (1, 1, 1);
		public Bounds bounds { get { return new Bounds { center = transform.position, size = size }; } }

		/// <summary>The active, enabled colliders of every object.</summary>
		internal static Collider[] All ()
		{
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider> ()).Where (c => c.enabled).ToArray ();
		}
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		public bool isGrounded;

		/// <summary>Moves the object by motion; falling onto a collider's top stops it there, grounded.</summary>
		public void Move (Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = false;
			foreach (Collider c in All ().Where (c => c.gameObject != gameObject)) {
				Bounds b = c.bounds;
				float top = b.center.y + b.size.y / 2, bottom = transform.position.y - size.y / 2;
				if (motion.y < 0 && bottom >= top - 0.001f && p.y - size.y / 2 <= top
					&& Math.Abs (p.x - b.center.x) < (size.x + b.size.x) / 2 && Math.Abs (p.z - b.center.z) < (size.z + b.size.z) / 2) {
					p.y = top + size.y / 2;
					isGrounded = true;
				}
			}
			transform.position = p;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance)
		{
			RaycastHit hit;
			return Raycast (origin, direction, out hit, maxDistance);
		}

		/// <summary>The nearest collider within maxDistance along the ray; one that holds the origin is passed over.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction * (1 / direction.magnitude);
			float nearest = maxDistance;
			foreach (Collider c in Collider.All ()) {
				Bounds b = c.bounds;
				float distance = b.Distance (origin, d);
				if (!b.Contains (origin) && distance <= nearest) {
					nearest = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}
}
