// Stand-in for the Unity engine, not Unity itself: box colliders, the touch ray and the camera.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A box of the given size around transform.position.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new Vector2 (1, 1);

		internal bool Overlaps (Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs (a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs (a.y - b.y) < (size.y + other.size.y) / 2;
		}

		internal bool Holds (Vector3 p)
		{
			Vector3 c = transform.position;
			return Math.Abs (p.x - c.x) <= size.x / 2 && Math.Abs (p.y - c.y) <= size.y / 2;
		}
	}

	public class Rigidbody2D : Component { }

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform => collider?.transform;

		public static implicit operator bool (RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D
	{
		/// <summary>The nearest collider in z whose box holds the ray's x and y.</summary>
		public static RaycastHit2D GetRayIntersection (Ray ray) => new RaycastHit2D {
			collider = Engine.Colliders ().Where (c => c.Holds (ray.origin)).OrderBy (c => c.transform.position.z).FirstOrDefault ()
		};
	}

	/// <summary>Screen coordinates equal world coordinates; the camera looks along z.</summary>
	public class Camera : Behaviour
	{
		public static Camera main => Engine.Active ().Where (g => g.tag == "MainCamera").Select (g => g.transform.GetComponent<Camera> ()).FirstOrDefault (c => c != null);

		public Vector3 ScreenToWorldPoint (Vector3 position) => position;

		public Ray ScreenPointToRay (Vector3 position) => new Ray (new Vector3 (position.x, position.y, transform.position.z), new Vector3 (0, 0, 1));
	}
}
