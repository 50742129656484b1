// Stand-in for Unity's static services (time, input, random, saved prefs, log, GUI, levels, sound),
// written for this project: only the members its scripts call. There is no screen or sound device
// here: GUI keeps what it draws for the host, and sounds and level loads are logged.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { G, M, R }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Random {
		internal static System.Random rng = new System.Random();
		public static int seed { set { rng = new System.Random(value); } }
		public static float value { get { return (float)rng.NextDouble(); } }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}

	public static class Input {
		public static Vector3 acceleration;
		public static bool GetKey(KeyCode key) { return Host.keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Host.keys.Contains(key); }
	}

	/// <summary>Saved in memory for the life of the process, as a device keeps them across launches.</summary>
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

		static T Get<T>(string key, T missing) {
			object v;
			return saved.TryGetValue(key, out v) && v is T ? (T)v : missing;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static void SetFloat(string key, float value) { saved[key] = value; }
		public static void SetString(string key, string value) { saved[key] = value; }
		public static void DeleteAll() { saved.Clear(); }
	}

	public static class Debug {
		/// <summary>The start runs as a development build, as the editor does; a released build has false.</summary>
		public static bool isDebugBuild = true;
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application {
		public static void LoadLevel(int index) { Debug.Log("LoadLevel " + index); }
	}

	public static class Resources {
		/// <summary>The project ships no art: each asset is a blank placeholder prefab of that name.</summary>
		public static Object Load(string path) { return new GameObject(path) { prefab = true }; }
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public class AudioSource : Component {
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {
			Debug.Log("Sound " + clip.name + " at volume " + volume);
		}
	}

	public static class GUI {
		public delegate void WindowFunction(int id);
		public static GUISkin skin;
		public static Matrix4x4 matrix;

		public static void Label(Rect position, string text) { Host.labels.Add(text); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
			func(id);
			return clientRect;
		}
	}

	public static class GUILayout {
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
		public static void Label(string text) { Host.labels.Add(text); }

		public static string TextArea(string text) {
			if (Host.typed != null) { text = Host.typed; Host.typed = null; }
			return text;
		}

		public static bool Button(string text) {
			Host.labels.Add("[" + text + "]");
			return Host.click == text;
		}
	}
}
