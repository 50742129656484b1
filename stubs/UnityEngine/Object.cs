// Stand-in for Unity's object model (UnityEngine.Object, GameObject, components), written for
// this project: only the members its scripts call. Host.cs gives the frames that run them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be cloned here; Unity's Instantiate also takes a component and
			// clones its object.
			GameObject clone = ((GameObject)original).Clone(null, map);
			clone.name = original.name + "(Clone)";
			clone.prefab = false;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// References into the original's own hierarchy point at the clone's counterparts, as in Unity.
			foreach (Object copy in map.Values)
				if (copy is MonoBehaviour)
					for (Type t = copy.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
							Object v = f.GetValue(copy) as Object;
							if (v != null && map.ContainsKey(v)) f.SetValue(copy, map[v]);
						}
			return clone;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t) { Host.destroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj)); }

		public override string ToString() { return name; }
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;
		/// <summary>Host side: an inspector-assigned prefab, which gets no frames and isn't found; its clones are.</summary>
		public bool prefab;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		internal bool live { get { return !destroyed && active && !prefab && (transform.parent == null || transform.parent.gameObject.live); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) received |= ((MonoBehaviour)c).Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options) {
			SendMessage(methodName, null, options);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, options);
		}

		public static GameObject Find(string name) {
			// Matches the whole name only; Unity's Find also takes a path with '/' through
			// parents.
			return all.Find(g => g.live && g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return all.Find(g => g.live && g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return all.FindAll(g => g.live && g.tag == tag).ToArray();
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map) {
			var c = new GameObject(name) { tag = tag, active = active, prefab = prefab };
			map[this] = c;
			map[transform] = c.transform;
			c.transform.parent = parent;
			c.transform.position = transform.position;
			c.transform.rotation = transform.rotation;
			c.transform.eulerAngles = transform.eulerAngles;
			c.transform.localScale = transform.localScale;
			foreach (Component k in components) {
				Component copy = k.Copy();
				copy.gameObject = c;
				c.components.Add(copy);
				map[k] = copy;
			}
			foreach (Transform child in transform.children) child.gameObject.Clone(c.transform, map);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		/// <summary>
		/// Read-only here; Unity's Component.tag can also be set.
		/// </summary>
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, options); }

		internal Component Copy() {
			// MemberwiseClone leaves arrays, lists and other reference fields shared between
			// original and copy, unlike Unity, which gives a clone its own copies of serialized
			// arrays and lists.
			var c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.invokes.Add(new Host.Invoke { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		/// <summary>
		/// Returns nothing, where Unity returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			var c = new Host.Coroutine { owner = this, routine = routine };
			Host.coroutines.Add(c);
			c.Step();
		}

		/// <summary>Calls this script's method of that name, public or private, as a message would.</summary>
		internal bool Call(string methodName, object value) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null) return false;
			ParameterInfo[] p = m.GetParameters();
			object result = m.Invoke(this, p.Length == 0 ? null : new[] { Convert.ChangeType(value, p[0].ParameterType) });
			if (result is IEnumerator) StartCoroutine((IEnumerator)result);
			return true;
		}
	}

	/// <summary>Positions are world positions, and rotation and eulerAngles are kept as set: nothing renders them.</summary>
	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform parentT;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentT; }
			set {
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>
		/// Adds the vector along world axes, where Unity's Translate defaults to the object's own
		/// axes, and children stay put rather than following.
		/// </summary>
		public void Translate(Vector3 translation) { position = position + translation; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Texture : Object { }

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { }
	}

	public class Collider : Component { }

	public class GUIText : Component {
		public string text = "";
	}

	public class AudioClip : Object { }

	public class GUISkin : Object { }
}
