// A plain stand-in for the Unity engine's player loop, time, input, levels and saved settings.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		public static float realtimeSinceStartup;
		internal static float time;
	}

	public static class Input {
		internal static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();
		/// <summary>
		/// Gives exactly -1, 0 or 1 from the held keys at once, whereas Unity smooths keyboard axes
		/// toward these values over time.
		/// </summary>
		public static float GetAxis(string axisName) {
			bool across = axisName == "Horizontal";
			return (held.Contains(across ? "right" : "up") ? 1 : 0) - (held.Contains(across ? "left" : "down") ? 1 : 0);
		}
		/// <summary>
		/// Any name is accepted here, whereas Unity throws for a button not set up in its input
		/// settings.
		/// </summary>
		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return held.Contains(buttonName) && !last.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return last.Contains(buttonName) && !held.Contains(buttonName); }
	}

	public static class Application {
		public static int targetFrameRate;
		public static int loadedLevel;
		public static string loadedLevelName;
		// Set by the host: its levels by number, and what builds a level's scene.
		public static string[] levels = new string[0];
		public static System.Action<string> builder;
		internal static string next;
		public static void LoadLevel(string name) { next = name; }
		public static void LoadLevel(int index) { next = levels[index]; }
	}

	// The host's one entry point: runs one frame with the given keys held.
	public static class PlayerLoop {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float at;
		}
		static List<Routine> routines = new List<Routine>();

		public static void Frame(params string[] keys) {
			Input.last = Input.held;
			Input.held = new HashSet<string>(keys);
			float length = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			Time.realtimeSinceStartup += length;
			Time.deltaTime = length * Time.timeScale;
			Time.time += Time.deltaTime;
			Object[] live = Object.FindObjectsOfType(typeof(Component));
			foreach (Component c in live) {
				if (!c.started && c.gameObject.activeInHierarchy) {
					c.started = true;
					c.Send("Start", null);
				}
			}
			if (Time.timeScale > 0) {
				// FixedUpdate and the velocity moves run once per frame here, whereas Unity runs
				// them on a fixed timestep, which can mean zero or several times a frame.
				foreach (Component c in live) c.Send("FixedUpdate", null);
				foreach (Component c in live) {
					Rigidbody2D body = c as Rigidbody2D;
					if (body) body.transform.position += body.velocity * Time.deltaTime;
				}
			}
			foreach (Component c in live) c.Send("Update", null);
			foreach (Routine r in routines.ToArray()) {
				if (r.owner && Time.time < r.at) continue;
				routines.Remove(r);
				if (r.owner) Resume(r.owner, r.steps);
			}
			if (Application.next != null) Load();
		}
		internal static void Resume(MonoBehaviour owner, IEnumerator steps) {
			if (!steps.MoveNext()) return;
			WaitForSeconds wait = steps.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, steps = steps, at = Time.time + (wait == null ? 0 : wait.seconds) });
		}
		static void Load() {
			foreach (GameObject g in GameObject.all) g.destroyed = true;
			GameObject.all.Clear();
			Application.loadedLevelName = Application.next;
			Application.loadedLevel = System.Array.IndexOf(Application.levels, Application.next);
			Application.next = null;
			Application.builder(Application.loadedLevelName);
		}
	}

	// Kept in memory while the program runs.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static float GetFloat(string key, float defaultValue) {
			object o;
			return prefs.TryGetValue(key, out o) && o is float ? (float)o : defaultValue;
		}
		public static string GetString(string key, string defaultValue) {
			object o;
			return prefs.TryGetValue(key, out o) && o is string ? (string)o : defaultValue;
		}
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { System.Console.Error.WriteLine(message); }
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		// Reads Resources/<path>.txt beside the program.
		public static Object Load(string path) {
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}
	}
}
