using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host: lays out the game, then plays it from standard input, one action a line (see README).
/// </summary>
public static class Program {
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Named(string name) {
		GameObject go = GameObject.Find(name);
		if (!go) Console.WriteLine("No active object " + name);
		return go;
	}

	public static void Main() {
		Scene.Build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			string rest = line.Trim().Substring(w[0].Length).Trim();
			GameObject go = null;
			switch (w[0]) {
			case "wait": Host.Run(Number(w[1])); break;
			case "key": Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Host.Step(); break;
			case "tilt": Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), 0); break;
			case "type": Host.typed = rest; break;
			case "click": Host.click = rest; Host.Step(); break;
			case "launch": Scene.Build(); break;
			case "prefs":
				foreach (var p in PlayerPrefs.saved) Console.WriteLine(p.Key + " = " + p.Value);
				break;
			case "touch":
				if (go = Named(w[1])) Scene.Touch(go, w[2]);
				break;
			case "send":
				if (go = Named(w[1])) go.SendMessage(w[2], w.Length > 3 ? (object)Number(w[3]) : null);
				break;
			case "visible":
				if (go = Named(w[1])) go.SendMessage("OnBecameVisible", SendMessageOptions.DontRequireReceiver);
				break;
			case "show":
				if (w.Length == 1) {
					foreach (GameObject g in GameObject.all)
						if (g.live && g.GetComponent<GUIText>()) Console.WriteLine(g.name + ": " + g.GetComponent<GUIText>().text);
					foreach (string label in Host.labels) Console.WriteLine("GUI: " + label);
				} else if (go = Named(w[1])) {
					foreach (Component c in go.components)
						foreach (FieldInfo f in c.GetType().GetFields())
							Console.WriteLine(c.GetType().Name + "." + f.Name + " = " + Show(f.GetValue(c)));
				}
				break;
			default: Console.WriteLine("Unknown action " + w[0]); break;
			}
		}
	}

	static string Show(object value) {
		var list = value as System.Collections.IEnumerable;
		if (list == null || value is string) return value == null ? "null" : value.ToString();
		var parts = new System.Collections.Generic.List<string>();
		foreach (object item in list) parts.Add(Show(item));
		return "[" + string.Join(", ", parts) + "]";
	}
}
