// Stand-in for the part of Unity that the scripts never call: the frame loop that runs them
// (Awake, Start, FixedUpdate, Update, Invokes, coroutines, LateUpdate, OnGUI, then destruction),
// scaled time, and what a player's device hands in (keys, tilt, typed text, clicked buttons).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Host {
		internal class Invoke {
			public MonoBehaviour target;
			public string method;
			public float due, repeat;
		}

		internal class Coroutine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float due;
			public bool done;

			public void Step() {
				if (!routine.MoveNext()) { done = true; return; }
				var wait = routine.Current as WaitForSeconds;
				due = Time.time + (wait == null ? 0 : wait.seconds);
			}
		}

		internal static List<Invoke> invokes = new List<Invoke>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>Text typed into the GUI text area, and the label of the GUI button clicked, for the next frame.</summary>
		public static string typed, click;
		/// <summary>What GUI.Label and GUILayout drew in the last frame.</summary>
		public static List<string> labels = new List<string>();
		/// <summary>A power of two, so that whole seconds of frames add up exactly.</summary>
		public const float frame = 1f / 64;

		/// <summary>Key pressed and released in the next frame.</summary>
		public static void Press(KeyCode key) { keys.Add(key); }

		/// <summary>Empties the world for a new launch; saved PlayerPrefs stay.</summary>
		public static void Clear() {
			GameObject.all.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			Time.time = 0;
			Time.timeScale = 1;
		}

		public static void Run(float seconds) {
			for (float t = 0; t < seconds - frame / 2; t += frame) Step();
		}

		static List<MonoBehaviour> Scripts() {
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in GameObject.all.ToArray())
				if (g.live)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Send(string message) {
			foreach (MonoBehaviour m in Scripts()) if (!m.destroyed && m.gameObject.live) m.Call(message, null);
		}

		public static void Step() {
			Time.deltaTime = frame * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour m in Scripts()) if (!m.awoken) { m.awoken = true; m.Call("Awake", null); }
			foreach (MonoBehaviour m in Scripts()) if (m.awoken && !m.started) { m.started = true; m.Call("Start", null); }
			Send("FixedUpdate");
			Send("Update");
			foreach (Invoke i in invokes.ToArray()) {
				if (!i.target) invokes.Remove(i);
				else if (i.due <= Time.time) {
					if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
					i.target.Call(i.method, null);
				}
			}
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner && c.owner.gameObject.live && c.due <= Time.time) c.Step();
			coroutines.RemoveAll(c => c.done || !c.owner);
			Send("LateUpdate");
			labels.Clear();
			Send("OnGUI");
			click = null;
			keys.Clear();
			foreach (KeyValuePair<float, Object> d in destroys.ToArray())
				if (d.Key <= Time.time) { destroys.Remove(d); Remove(d.Value); }
		}

		static void Remove(Object o) {
			o.destroyed = true;
			var g = o as GameObject;
			if (g == null) return;
			GameObject.all.Remove(g);
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children) Remove(child.gameObject);
		}
	}
}
