// Stand-in for the Unity engine's player loop: the scene in memory, the frame, timers and
// coroutines, mouse events, deferred destroys and level loads. The host program drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static partial class Host {
		internal class Timer {
			public double due;
			public float repeat;
			public MonoBehaviour owner;
			public Action run;
		}

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Timer> timers = new List<Timer>();
		internal static List<Tuple<double, Object>> destroys = new List<Tuple<double, Object>>();
		internal static double time;
		internal static Texture2D cursor, shownCursor;
		internal static string level;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool mouseDown;
		static GameObject hovered;

		/// <summary>The scene builders by scene name, called when a level loads.</summary>
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>The input of the coming frames; Press and PressMouse make the next frame see a key or the left button go down.</summary>
		public static HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static bool Mouse;
		public static Vector3 MousePosition;
		public static bool Quit;

		public static void Press(KeyCode key) {
			Keys.Add(key);
			keysDown.Add(key);
		}

		public static void PressMouse() {
			Mouse = mouseDown = true;
		}

		/// <summary>Destroys everything, kept objects too, builds the scene and runs its first frame.</summary>
		public static void Start(string scene) {
			foreach (GameObject g in roots.ToList())
				Kill(g);
			timers.Clear();
			destroys.Clear();
			Keys.Clear();
			keysDown.Clear();
			Mouse = mouseDown = false;
			hovered = null;
			Scenes[scene]();
			Frame();
		}

		/// <summary>Makes a prefab of the object: it leaves the scene and is only instantiated.</summary>
		public static void Prefab(GameObject go) {
			roots.Remove(go);
		}

		/// <summary>Finds an object in the scene by name, inactive ones too.</summary>
		public static GameObject Find(string name) {
			return Find(name, false);
		}

		// "Parent/Child" matches an object named Child whose parent is named Parent.
		internal static GameObject Find(string name, bool activeOnly) {
			string[] path = name.Split('/');
			return Scene(activeOnly).FirstOrDefault(g => {
				Transform t = g.transform;
				for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
					if (t == null || t.gameObject.name != path[i])
						return false;
				return true;
			});
		}

		public static void Frame() {
			time += Time.deltaTime;
			List<MonoBehaviour> behaviours = Object.FindObjectsOfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => b && b.enabled && b.gameObject.activeInHierarchy && !b.started).ToList()) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours.Where(b => b && b.enabled && b.gameObject.activeInHierarchy && b.started))
				Call(b, "Update");
			foreach (Timer t in timers.Where(t => t.due <= time + 1e-6).OrderBy(t => t.due).ToList()) {
				if (t.repeat > 0 && t.owner)
					t.due += t.repeat;
				else
					timers.Remove(t);
				if (t.owner)
					Safe(t.run);
			}
			GameObject over = null;
			RaycastHit hit;
			if (Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(MousePosition), out hit))
				over = hit.transform.gameObject;
			if (over != hovered) {
				Send(hovered, "OnMouseExit");
				Send(over, "OnMouseEnter");
				hovered = over;
			}
			if (Input.GetMouseButtonDown(0))
				Send(over, "OnMouseDown");
			foreach (var d in destroys.Where(d => d.Item1 <= time + 1e-6).ToList()) {
				destroys.Remove(d);
				Kill(d.Item2);
			}
			if (cursor != shownCursor)
				Console.WriteLine("Cursor: " + (cursor ? cursor.name : "default"));
			shownCursor = cursor;
			mouseDown = false;
			keysDown.Clear();
			if (level != null) {
				foreach (GameObject g in roots.Where(g => !g.kept).ToList())
					Kill(g);
				Console.WriteLine("Loaded level " + level);
				Action build = Scenes[level];
				level = null;
				build();
			}
		}

		internal static IEnumerable<GameObject> Scene(bool activeOnly) {
			return roots.ToList().SelectMany(g => Tree(g, activeOnly));
		}

		internal static IEnumerable<GameObject> Tree(GameObject go, bool activeOnly) {
			if (activeOnly && !go.activeSelf)
				return Enumerable.Empty<GameObject>();
			return new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject, activeOnly)));
		}

		// Awake, once, for the components of an active object in the scene and its active children.
		internal static void Wake(GameObject go) {
			Transform root = go.transform;
			while (root.parent != null)
				root = root.parent;
			if (!roots.Contains(root.gameObject) || !go.activeInHierarchy)
				return;
			foreach (Component c in Tree(go, true).SelectMany(g => g.components).ToList().Where(c => !c.awoken)) {
				c.awoken = true;
				Call(c, "Awake");
			}
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine) {
			if (!routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			timers.Add(new Timer { due = time + (wait != null ? wait.seconds : Time.deltaTime / 2), owner = owner, run = () => Step(owner, routine) });
		}

		// Calls a lifecycle or invoked method by name, private ones and those of base classes too.
		internal static void Call(object target, string method) {
			for (Type t = target.GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) {
					Safe(() => m.Invoke(target, null));
					return;
				}
			}
		}

		// An exception in a script is logged and the frame goes on, as in Unity.
		internal static void Safe(Action action) {
			try {
				action();
			} catch (Exception e) {
				Console.WriteLine("Exception: " + (e.InnerException ?? e).Message);
			}
		}

		static void Send(GameObject go, string method) {
			if (go)
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
					Call(b, method);
		}

		static void Kill(Object o) {
			GameObject go = o as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToList())
					Kill(child.gameObject);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				roots.Remove(go);
				go.components.ForEach(c => c.destroyed = true);
			} else if (o is Component) {
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
		}
	}
}
