/*
 * Builds the world, then reads standard input to its end, echoing each line that isn't blank or
 * opened by #. The first word picks the action, and the words after the matched object name become
 * the arguments in a. Actions either advance the Host's frames (wait, key, click), set device
 * input (tilt, type), or message the matched object and read or write its components' public
 * fields by reflection.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host: lays out the game, then plays it from standard input, one action a line (see README).
/// An action on an object takes the longest run of words after it that names an active object.
/// </summary>
public static class Program {
	/// <summary>
	/// Invariant culture, so "0.5" parses alike everywhere; a bad or missing number throws, and
	/// nothing in Main catches it.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	public static void Main() {
		Scene.Build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			string rest = line.Trim().Substring(w[0].Length).Trim();
			GameObject go = null;
			string[] a = null;
			// E.g. "touch Enemy Ship Walls" tries "Enemy Ship Walls", then "Enemy Ship"; on a
			// match a is ["Walls"].
			for (int n = w.Length; n > 1 && !go; n--) {
				go = GameObject.Find(string.Join(" ", w, 1, n - 1));
				a = w[n..];
			}
			switch (w[0]) {
			case "wait": Host.Run(Number(w[1])); break;
			// The press lasts a single frame, since Step empties the keys at its end.
			case "key": Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Host.Step(); break;
			case "tilt": Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), 0); break;
			case "type": Host.typed = rest; break;
			case "click": Host.click = rest; Host.Step(); break;
			case "launch": Scene.Build(); break;
			case "prefs":
				foreach (var p in PlayerPrefs.saved) Console.WriteLine(p.Key + " = " + p.Value);
				break;
			case "show":
				if (w.Length == 1) {
					foreach (GameObject g in GameObject.all)
						if (g.live && g.GetComponent<GUIText>()) Console.WriteLine(g.name + ": " + g.GetComponent<GUIText>().text);
					foreach (string label in Host.labels) Console.WriteLine("GUI: " + label);
					break;
				}
				if (!go) goto default;
				Console.WriteLine(go.name + " is active at " + go.transform.position + ", rotation " + go.transform.rotation);
				foreach (Component c in go.components)
					foreach (FieldInfo f in c.GetType().GetFields())
						Console.WriteLine(c.GetType().Name + "." + f.Name + " = " + Show(f.GetValue(c)));
				break;
			case "touch" when go: Scene.Touch(go, string.Join(" ", a)); break;
			case "send" when go: go.SendMessage(a[0], a.Length > 1 ? (object)Number(a[1]) : null); break;
			case "visible" when go: go.SendMessage("OnBecameVisible", SendMessageOptions.DontRequireReceiver); break;
			case "set" when go:
				// Sets the field on every component that declares it; ChangeType throws on text
				// the field type can't take.
				foreach (Component c in go.components) {
					FieldInfo f = c.GetType().GetField(a[0]);
					if (f != null) f.SetValue(c, Convert.ChangeType(a[1], f.FieldType, CultureInfo.InvariantCulture));
				}
				break;
			default: Console.WriteLine("Unknown action, or no active object: " + line.Trim()); break;
			}
		}
	}

	/// <summary>
	/// Strings print as they are although they are enumerable; other collections recurse, so an
	/// int[] {3, 3} prints [3, 3].
	/// </summary>
	static string Show(object value) {
		var list = value as System.Collections.IEnumerable;
		if (list == null || value is string) return value == null ? "null" : value.ToString();
		var parts = new System.Collections.Generic.List<string>();
		foreach (object item in list) parts.Add(Show(item));
		return "[" + string.Join(", ", parts) + "]";
	}
}
