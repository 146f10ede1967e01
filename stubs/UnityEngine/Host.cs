// A stand-in for the Unity engine, not the engine: the engine's own loop, which the game's scripts
// take for granted, and the few calls through which a host (play/ and the tests) drives it:
// register a scene's builder, load a scene, run frames, hold keys, click, make a prefab, and hear
// what is loaded, logged and played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {

		/// <summary>One builder for each scene name: it makes the scene's objects.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static Action<string> Loaded;
		public static Action<string> Logged;
		public static Action<string> Played;

		/// <summary>Set once the game has called Application.Quit.</summary>
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static double time;
		static int frame;
		internal static string pendingLoad;

		internal sealed class Timer {
			internal Component owner;
			internal string name;
			internal double due;
			internal float rate;
			internal Action act;
		}

		internal sealed class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator routine;
			internal double due;
			internal int frame;
		}

		/// <summary>Clears every object, time, input and pending call, as at a fresh start.</summary>
		public static void Reset() {
			objects.Clear();
			timers.Clear();
			routines.Clear();
			touching.Clear();
			time = 0;
			frame = 0;
			pendingLoad = null;
			quit = false;
			Input.held.Clear();
			Input.heldBefore.Clear();
			Input.mouseDown = false;
			Application.loadedLevelName = null;
			Time.timeScale = 1;
		}

		/// <summary>Loads a scene at once, as the host does with the first one.</summary>
		public static void Load(string name) {
			Application.LoadLevel(name);
			ApplyLoad();
		}

		/// <summary>A prefab: an object kept out of the running scene, to be instantiated.</summary>
		public static GameObject Prefab(string name) {
			return new GameObject(name, false);
		}

		/// <summary>The objects of the running scene.</summary>
		public static List<GameObject> Live() {
			return objects.Where(o => !o.destroyed).ToList();
		}

		/// <summary>Runs the frames of that many seconds of game time, until the game quits.</summary>
		public static void Run(float seconds) {
			for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 60)) && !quit; i++) {
				Frame();
			}
		}

		/// <summary>Holds the key for that many seconds (one frame at least), then releases it.</summary>
		public static void Hold(KeyCode key, float seconds) {
			Input.held.Add(key);
			Run(seconds);
			Input.held.Remove(key);
			Run(0);
		}

		/// <summary>Moves the mouse over the object and puts button 0 down for one frame.</summary>
		public static void Click(GameObject target) {
			Input.mousePosition = Camera.ToScreen(target.transform.position);
			Input.mouseDown = true;
			Run(0);
		}

		public static void Frame() {
			time += Time.timeScale / 60.0;
			frame++;
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.started && !b.gameObject.destroyed) {
					b.started = true;
					Send(b, "Start");
				}
			}
			if (Input.mouseDown) {
				Vector2 point = Camera.ToWorld(Input.mousePosition);
				GameObject hit = Live().LastOrDefault(o => o.GetComponent<Collider2D>() is Collider2D c && c.enabled && c.Holds(point, 0, 0));
				if (hit != null) {
					SendAll(hit, "OnMouseDown");
				}
			}
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.started && !b.gameObject.destroyed) {
					Send(b, "Update");
				}
			}
			foreach (Timer t in timers.Where(t => t.due <= time + 1e-6).OrderBy(t => t.due).ToList()) {
				if (timers.Contains(t) && !t.owner.gameObject.destroyed) {
					if (t.rate > 0) {
						t.due += t.rate;
					} else {
						timers.Remove(t);
					}
					t.act();
				}
			}
			foreach (Routine r in routines.ToList()) {
				if (routines.Contains(r) && r.frame < frame && r.due <= time + 1e-6 && !r.owner.gameObject.destroyed) {
					Step(r);
				}
			}
			Touch();
			Input.heldBefore.Clear();
			Input.heldBefore.UnionWith(Input.held);
			Input.mouseDown = false;
			Sweep();
			if (pendingLoad != null) {
				ApplyLoad();
			}
		}

		/// <summary>
		/// Every object not kept goes, the scene's builder makes the new ones (Awake runs), the
		/// name changes, and OnLevelWasLoaded goes to all live objects; Start follows next frame.
		/// </summary>
		static void ApplyLoad() {
			string name = pendingLoad;
			pendingLoad = null;
			foreach (GameObject o in objects) {
				if (!o.kept) {
					o.destroyed = true;
				}
			}
			Sweep();
			scenes[name]();
			Application.loadedLevelName = name;
			Loaded?.Invoke(name);
			foreach (MonoBehaviour b in Behaviours()) {
				Send(b, "OnLevelWasLoaded");
			}
		}

		static void Sweep() {
			objects.RemoveAll(o => o.destroyed);
			timers.RemoveAll(t => t.owner.gameObject.destroyed);
			routines.RemoveAll(r => r.owner.gameObject.destroyed);
			touching.RemoveWhere(p => p.Item1.gameObject.destroyed || p.Item2.gameObject.destroyed);
		}

		/// <summary>Pairs of enabled colliders that start to overlap get the enter message, on both.</summary>
		static void Touch() {
			List<Collider2D> colliders = Live().Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i];
					Collider2D b = colliders[j];
					if (!a.Overlaps(b)) {
						continue;
					}
					now.Add((a, b));
					if (touching.Contains((a, b))) {
						continue;
					}
					if (a.isTrigger || b.isTrigger) {
						SendAll(a.gameObject, "OnTriggerEnter2D", b);
						SendAll(b.gameObject, "OnTriggerEnter2D", a);
					} else {
						SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
						SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
					}
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static List<MonoBehaviour> Behaviours() {
			return Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void Schedule(Component owner, string name, float delay, float rate, Action act) {
			timers.Add(new Timer { owner = owner, name = name, due = time + delay, rate = rate, act = act });
		}

		/// <summary>Resumes the coroutine; null waits a frame, WaitForSeconds that much game time.</summary>
		internal static void Step(Routine r) {
			if (!r.routine.MoveNext()) {
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.due = r.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
		}

		/// <summary>Calls the behaviour's method of that name, private or not, if it has one.</summary>
		internal static void Send(Component c, string method, object arg = null) {
			MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			if (m != null) {
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			}
		}

		internal static void SendAll(GameObject o, string method, object arg = null) {
			foreach (Component c in o.components.ToList()) {
				if (!o.destroyed) {
					Send(c, method, arg);
				}
			}
		}
	}
}
