// Stand-in for the Unity engine, not Unity itself: the scene, the frame loop and the host's hooks
// (Engine), with Application, Time, Input, Resources, PlayerPrefs, Random and Screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: scenes, assets, frames and touches.</summary>
	public static class Engine
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Coroutine> routines = new List<Coroutine> ();
		static readonly List<(Object obj, double at)> doomed = new List<(Object, double)> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		static bool live;
		internal static string pending;
		internal static double time;

		public static string Scene { get; private set; }
		public static bool Quit { get; internal set; }

		public static void AddScene (string name, Action build) => scenes [name] = build;
		public static void AddAsset (string path, Object asset) => assets [path] = asset;

		/// <summary>A new run: the scene is closed and the stored preferences are read again.</summary>
		public static void Restart ()
		{
			Unload ();
			Scene = pending = null;
			Quit = false;
			PlayerPrefs.Reload ();
		}

		/// <summary>Unloads the current scene and builds the named one; Awake and OnEnable follow.</summary>
		public static void Load (string name)
		{
			Unload ();
			Scene = name;
			scenes [name] ();
			live = true;
			foreach (GameObject g in objects.ToList ())
				Sync (g);
		}

		/// <summary>One frame: Update, coroutines, triggers, timed destroys, then a pending load.</summary>
		public static void Frame (float deltaTime, params Touch[] touches)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			Input.touches = touches;
			foreach (MonoBehaviour m in objects.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ())
				if (m.live)
					Send (m, "Update");
			foreach (Coroutine c in routines.ToList ()) {
				if (!IsLive (c.owner.gameObject) || c.owner.destroyed)
					routines.Remove (c);
				else if (time >= c.wake - 1e-4)
					Step (c);
			}
			Triggers ();
			foreach (var d in doomed.Where (d => d.at <= time + 1e-4).ToList ()) {
				doomed.Remove (d);
				Kill (d.obj);
			}
			Input.touches = new Touch[0];
			if (pending != null) {
				string next = pending;
				pending = null;
				Load (next);
			}
		}

		internal static void Register (GameObject g)
		{
			if (Scene == null)
				return;
			g.inScene = true;
			objects.Add (g);
		}

		internal static bool IsLive (GameObject g) => live && g.inScene && !g.destroyed && g.activeInHierarchy;
		internal static IEnumerable<GameObject> Active () => objects.Where (IsLive);

		internal static void Sync (GameObject g)
		{
			foreach (Component c in g.components.ToList ())
				c.Sync ();
			foreach (Transform child in g.transform.children.ToList ())
				Sync (child.gameObject);
		}

		internal static void Send (MonoBehaviour target, string message, params object[] args)
		{
			var key = (target.GetType (), message);
			if (!messages.TryGetValue (key, out MethodInfo m))
				messages [key] = m = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		internal static Coroutine Start (MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			routines.Add (c);
			Step (c);
			return c;
		}

		static void Step (Coroutine c)
		{
			if (!c.routine.MoveNext ())
				routines.Remove (c);
			else
				c.wake = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 1e-3);
		}

		internal static void Doom (Object obj, float t)
		{
			if (!(obj is null))
				doomed.Add ((obj, time + t));
		}

		static void Kill (Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is Component c) {
				c.destroyed = true;
				c.Sync ();
				c.gameObject.components.Remove (c);
				return;
			}
			var g = (GameObject)obj;
			var tree = Enumerable.Repeat (g, 1).Concat (Descendants (g.transform)).ToList ();
			tree.ForEach (o => o.inScene = false);
			Sync (g);
			g.transform.Link (null);
			foreach (GameObject o in tree) {
				MarkDestroyed (o);
				objects.Remove (o);
			}
		}

		static void MarkDestroyed (GameObject g)
		{
			g.destroyed = true;
			g.components.ForEach (c => c.destroyed = true);
		}

		static void Unload ()
		{
			live = false;
			foreach (GameObject g in objects.ToList ())
				Sync (g);
			objects.ForEach (MarkDestroyed);
			objects.Clear ();
			routines.Clear ();
			doomed.Clear ();
			touching.Clear ();
		}

		// A trigger message goes to both sides when two boxes start to overlap and one is a trigger.
		static void Triggers ()
		{
			List<Collider2D> colliders = Colliders ().ToList ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					// Here only the trigger flag and box overlap decide a contact. Unity also
					// needs a Rigidbody2D on one side, and it sends OnTriggerStay2D and
					// OnTriggerExit2D, which this stub never sends.
					if (!(a.isTrigger || b.isTrigger) || !a.Overlaps (b))
						continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b)))
						continue;
					foreach (var (self, other) in new[] { (a, b), (b, a) })
						foreach (MonoBehaviour m in self.GetComponents<MonoBehaviour> ())
							if (m.live && other.enabled && IsLive (other.gameObject))
								Send (m, "OnTriggerEnter2D", other);
				}
			touching = now;
		}

		internal static IEnumerable<Collider2D> Colliders () => Active ().SelectMany (g => g.components.OfType<Collider2D> ()).Where (c => c.enabled);

		// Every object below t, inactive ones too.
		static IEnumerable<GameObject> Descendants (Transform t) =>
			t.children.SelectMany (c => Enumerable.Repeat (c.gameObject, 1).Concat (Descendants (c)));
	}

	public static class Application
	{
		public static string loadedLevelName => Engine.Scene;

		public static void LoadLevel (string name) => Engine.pending = name;

		public static void Quit () => Engine.Quit = true;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 320 here; Unity reports the device's value, and 0 when it cannot tell.
		/// </summary>
		public static float dpi = 320;
	}

	public static class Resources
	{
		public static Object Load (string path) => Engine.assets.TryGetValue (path, out Object asset) ? asset : null;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;

		public static Touch GetTouch (int index) => touches [index];
	}

	/// <summary>Settings kept in a file: Save writes it, and the next run reads it.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.json");
		static Dictionary<string, object> data;

		static Dictionary<string, object> Data => data ??= !File.Exists (file) ? new Dictionary<string, object> ()
			: JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (File.ReadAllText (file)).ToDictionary (p => p.Key,
				p => p.Value.ValueKind == JsonValueKind.Number ? (object)p.Value.GetInt32 () : p.Value.GetString ());

		internal static void Reload () => data = null;

		public static bool HasKey (string key) => Data.ContainsKey (key);
		public static int GetInt (string key, int defaultValue = 0) => Data.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		public static string GetString (string key, string defaultValue = "") => Data.TryGetValue (key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt (string key, int value) => Data [key] = value;
		public static void SetString (string key, string value) => Data [key] = value;
		public static void DeleteAll () => Data.Clear ();
		/// <summary>
		/// Only Save writes the file here. Unity also writes preferences when the application
		/// quits, so after Restart this stub loses unsaved values that Unity would keep.
		/// </summary>
		public static void Save () => File.WriteAllText (file, JsonSerializer.Serialize (Data));
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static void InitState (int seed) => generator = new System.Random (seed);

		/// <summary>The max is excluded.</summary>
		public static int Range (int min, int max) => max <= min ? min : generator.Next (min, max);

		/// <summary>Both bounds are included.</summary>
		public static float Range (float min, float max) => min + generator.Next (0, (1 << 24) + 1) / (float)(1 << 24) * (max - min);
	}
}
