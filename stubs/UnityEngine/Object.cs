// A plain stand-in for the Unity engine, which these machines lack: objects, components and
// the scene, with no renderer, physics or audio behind them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		internal virtual bool gone { get { return destroyed; } }

		// Unity's null rule: a destroyed object equals null and is false.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.gone; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Removes a GameObject at once and ignores a component. Unity defers destruction to the
		/// end of the frame and can destroy a single component.
		/// </summary>
		public static void Destroy(Object o) {
			GameObject g = o as GameObject;
			if (g) g.Remove();
		}
		/// <summary>
		/// Copies only the components, each shallowly, onto a new active object with no children.
		/// Unity clones the whole hierarchy and keeps the original's active state.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject o = (GameObject)original;
			GameObject g = new GameObject(o.name + "(Clone)");
			g.tag = o.tag;
			g.transform.position = position;
			g.transform.rotation = rotation;
			foreach (Component c in o.components) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = g;
				copy.started = false;
				g.components.Add(copy);
			}
			foreach (Component c in g.components) c.Send("Awake", null);
			return g;
		}
		// The active objects of the scene, and their components, of the given type.
		public static Object[] FindObjectsOfType(System.Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject g in GameObject.all.ToArray()) {
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) found.Add(g);
				found.AddRange(g.components.FindAll(type.IsInstanceOfType));
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			all.Add(this);
		}
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }
		public void SetActiveRecursively(bool value) {
			active = value;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(value);
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			c.Send("Awake", null);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}
		/// <summary>
		/// A message that no component handles is ignored silently here, whereas Unity's default
		/// RequireReceiver option logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray()) c.Send(methodName, value);
		}
		public static GameObject Find(string name) {
			return all.Find(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			return all.Find(g => g.tag == tag && g.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return all.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
		internal void Remove() {
			foreach (Transform child in transform) child.gameObject.Remove();
			transform.parent = null;
			destroyed = true;
			all.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;
		internal override bool gone { get { return destroyed || !gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInParent<T>() where T : Component {
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}
		internal const BindingFlags Own = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		// Unity's messages are called by name, private ones too, on active objects only.
		internal object Send(string methodName, object value) {
			MethodInfo m = GetType().GetMethod(methodName, Own);
			if (m == null || gone || !gameObject.activeInHierarchy) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(string methodName) {
			PlayerLoop.Resume(this, (IEnumerator)Send(methodName, null));
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable {
		Transform up;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return up; }
			set {
				if (up != null) up.children.Remove(this);
				up = value;
				if (value != null) value.children.Add(this);
			}
		}
		/// <summary>
		/// Adds only the parent's position, whereas Unity also applies the parent's rotation and
		/// scale.
		/// </summary>
		public Vector3 position {
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}
		public void Rotate(float x, float y, float z) {
			rotation.eulerAngles = rotation.eulerAngles + new Vector3(x, y, z);
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
