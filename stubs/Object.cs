// Stand-in for the Unity engine: objects, game objects, components and the transform hierarchy,
// with only the members that the scripts call. Scenes live in memory (see Host).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return o != null;
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t) {
			if (obj)
				Host.destroys.Add(Tuple.Create(Host.time + t, obj));
		}

		public static T Instantiate<T>(T original) where T : Object {
			// Only a GameObject can be copied in this stub; Unity's Instantiate also takes a
			// component and copies its object.
			Transform from = ((GameObject)(Object)original).transform;
			return Instantiate(original, from.position, from.rotation);
		}

		// The copy is placed before its Awake, as in Unity.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject copy = ((GameObject)(Object)original).Copy(null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake(copy);
			return (T)(Object)copy;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return Host.Scene(true).SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		internal Object Clone() {
			return (Object)MemberwiseClone();
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name, params Type[] types) {
			this.name = name;
			activeSelf = true;
			Type kind = types.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
			transform = (Transform)Activator.CreateInstance(kind);
			transform.gameObject = this;
			components.Add(transform);
			Host.roots.Add(this);
			foreach (Type t in types.Where(t => t != kind))
				Add(t);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name) {
			return Host.Find(name, true);
		}

		public static GameObject FindWithTag(string tag) {
			// A tag that is not defined gives null in this stub, where Unity throws.
			return Host.Scene(true).FirstOrDefault(g => g.tag == tag);
		}

		/// <summary>
		/// No OnEnable or OnDisable runs here on a change, unlike Unity.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
			if (value)
				Host.Wake(this);
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>() {
			// Inactive children are searched too in this stub; Unity's GetComponentInChildren
			// skips inactive objects by default.
			return Host.Tree(this, false).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component {
			return (T)Add(typeof(T));
		}

		Component Add(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Host.Wake(this);
			return c;
		}

		// Copies this object, its components (field by field) and its children.
		internal GameObject Copy(Transform parent) {
			GameObject go = (GameObject)Clone();
			go.kept = false;
			go.components = components.Select(c => {
				// Components are copied shallowly here, so a list field is shared by original and
				// copy, where Unity gives the clone its own copy of serialized lists.
				Component copy = (Component)c.Clone();
				copy.gameObject = go;
				copy.awoken = copy.started = false;
				return copy;
			}).ToList();
			go.transform = go.GetComponent<Transform>();
			go.transform.children = new List<Transform>();
			go.transform.up = null;
			if (parent == null)
				Host.roots.Add(go);
			else
				go.transform.parent = parent;
			foreach (Transform child in transform.children)
				child.gameObject.Copy(go.transform);
			return go;
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			InvokeRepeating(methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.timers.Add(new Host.Timer { due = Host.time + time, repeat = repeatRate, owner = this, run = () => Host.Call(this, methodName) });
		}

		/// <summary>
		/// Returns nothing in this stub, where Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Host.Step(this, routine);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component, IEnumerable {
		internal List<Transform> children = new List<Transform>();
		internal Transform up;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Transform parent {
			get { return up; }
			set {
				if (up != null)
					up.children.Remove(this);
				else
					Host.roots.Remove(gameObject);
				up = value;
				if (up != null)
					up.children.Add(this);
				else
					Host.roots.Add(gameObject);
			}
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator() {
			return children.ToList().GetEnumerator();
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchorMin, anchorMax, offsetMin, offsetMax;

		// The size is the parent's size between the anchors plus the offsets; without a
		// RectTransform parent, the offsets alone.
		public Rect rect {
			get {
				Vector2 size = offsetMax - offsetMin;
				RectTransform p = parent as RectTransform;
				if (p != null)
					size = size + new Vector2(p.rect.width * (anchorMax.x - anchorMin.x), p.rect.height * (anchorMax.y - anchorMin.y));
				return new Rect(0, 0, size.x, size.y);
			}
		}
	}
}
