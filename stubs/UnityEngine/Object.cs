// Stand-in for the Unity engine, not Unity itself: objects, components, messages and cloning, just
// enough for the game's scripts to run in a console host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;

		public virtual string name { get; set; }

		static bool Dead (Object o) => o is null || o.destroyed;
		public static bool operator == (Object a, Object b) => Dead (a) || Dead (b) ? Dead (a) && Dead (b) : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => !Dead (o);
		public override bool Equals (object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode () => base.GetHashCode ();

		public static Object Instantiate (Object original) => Clone (original, null);
		/// <summary>
		/// The rotation argument is ignored and the copy has no rotation at all, whereas Unity
		/// gives the new object that rotation.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Clone (original, position);
		public static void Destroy (Object obj, float t = 0) => Engine.Doom (obj, t);

		public static T FindObjectOfType<T> () => FindObjectsOfType<T> ().FirstOrDefault ();
		public static Object FindObjectOfType (Type type) => Engine.Active ().SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);
		public static T[] FindObjectsOfType<T> () => Engine.Active ().SelectMany (g => g.components.OfType<T> ()).ToArray ();

		// Copies the whole tree of the original's GameObject; references inside it point at the copies.
		static Object Clone (Object original, Vector3? position)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Copy (root, null, map);
			foreach (var pair in map.Where (p => p.Key is Component))
				for (Type t = pair.Key.GetType (); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
						| System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
						if (!f.IsDefined (typeof(NonSerializedAttribute), false))
							f.SetValue (pair.Value, CopyValue (f.GetValue (pair.Key), map));
			if (position.HasValue)
				copy.transform.position = position.Value;
			Engine.Sync (copy);
			return map [original];
		}

		static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (source.name) { tag = source.tag };
			copy.activeSelfValue = source.activeSelf;
			copy.transform.Link (parent);
			map [source] = copy;
			map [source.transform] = copy.transform;
			foreach (Component c in source.components.Where (c => !(c is Transform))) {
				var nc = (Component)Activator.CreateInstance (c.GetType (), true);
				copy.Attach (nc);
				map [c] = nc;
			}
			foreach (Transform child in source.transform.children)
				Copy (child.gameObject, copy.transform, map);
			return copy;
		}

		static object CopyValue (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue (o, out Object mapped) ? mapped : o;
			if (value is UnityEventBase)
				return Activator.CreateInstance (value.GetType ());
			if (value is IList list && (value is Array || value.GetType ().IsGenericType)) {
				IList copy = value is Array a ? (IList)a.Clone () : (IList)Activator.CreateInstance (value.GetType ());
				for (int i = 0; i < list.Count; i++) {
					if (value is Array)
						copy [i] = CopyValue (list [i], map);
					else
						copy.Add (CopyValue (list [i], map));
				}
				return copy;
			}
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component> ();
		[NonSerialized] internal bool inScene;
		[NonSerialized] internal bool activeSelfValue = true;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Register (this);
		}

		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			activeSelfValue = value;
			Engine.Sync (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			Attach (c);
			return c;
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public T GetComponent<T> () => transform.GetComponent<T> ();
		public T GetComponentInChildren<T> () => transform.GetComponentInChildren<T> ();
		public T[] GetComponentsInChildren<T> () => transform.GetComponentsInChildren<T> ();
		public GameObject gameObject => this;
		public ParticleSystem particleSystem => transform.particleSystem;

		/// <summary>
		/// Only an exact name match is found here; Unity also treats a name containing '/' as a
		/// path through the hierarchy, which this stub does not.
		/// </summary>
		public static GameObject Find (string name) => Engine.Active ().FirstOrDefault (g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.Active ().Where (g => g.tag == tag).ToArray ();
		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () => gameObject.components.OfType<T> ().FirstOrDefault ();
		public Component GetComponent (string type) => gameObject.components.FirstOrDefault (c => c.GetType ().Name == type);
		public T[] GetComponents<T> () => gameObject.components.OfType<T> ().ToArray ();
		public T GetComponentInChildren<T> () => GetComponentsInChildren<T> ().FirstOrDefault ();
		public T[] GetComponentsInChildren<T> () => Tree (gameObject).SelectMany (g => g.components.OfType<T> ()).ToArray ();

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent)
				foreach (T c in t.gameObject.components.OfType<T> ())
					return c;
			return default;
		}

		public ParticleSystem particleSystem => GetComponent<ParticleSystem> ();
		public Collider2D collider2D => GetComponent<Collider2D> ();
		public Renderer renderer => GetComponent<Renderer> ();

		// Self first, then the active children depth-first in creation order.
		static IEnumerable<GameObject> Tree (GameObject g) => g.activeSelf
			? new[] { g }.Concat (g.transform.children.SelectMany (c => Tree (c.gameObject)))
			: Enumerable.Empty<GameObject> ();

		// Brings the component's messages in line with its object's state.
		internal virtual void Sync () { }
	}

	public class Transform : Component
	{
		[NonSerialized] Transform parentValue;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>
		/// World position is the sum of the local positions up the parent chain, unlike Unity,
		/// where a parent's rotation and scale also turn and scale a child's offset; SetParent
		/// likewise keeps only the position.
		/// </summary>
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Transform parent { get => parentValue; set => SetParent (value); }

		public void SetParent (Transform p, bool worldPositionStays = true)
		{
			Vector3 world = position;
			Link (p);
			if (worldPositionStays)
				position = world;
			Engine.Sync (gameObject);
		}

		internal void Link (Transform p)
		{
			parentValue?.children.Remove (this);
			parentValue = p;
			p?.children.Add (this);
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled {
			get => enabledValue;
			set {
				enabledValue = value;
				Sync ();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] bool awoken;
		[NonSerialized] internal bool live;

		internal override void Sync ()
		{
			bool active = Engine.IsLive (gameObject) && !destroyed;
			if (active && !awoken) {
				awoken = true;
				Engine.Send (this, "Awake");
				active = Engine.IsLive (gameObject) && !destroyed;
			}
			bool want = active && enabled;
			if (want != live) {
				live = want;
				Engine.Send (this, want ? "OnEnable" : "OnDisable");
			}
		}

		public Coroutine StartCoroutine (IEnumerator routine) => Engine.Start (this, routine);

		/// <summary>
		/// Writes straight to the console, whereas Unity's print sends the message to the log as
		/// Debug.Log does.
		/// </summary>
		public static void print (object message) => Console.WriteLine (message);
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wake;
	}
}
