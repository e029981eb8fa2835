// Stand-in for the Unity engine: camera, screen, time, input, saved settings, resources, sound and logging.
// Nothing is drawn or heard: sounds and web pages are printed.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class Camera : Behaviour {

		public float orthographicSize = 5;

		// the scene's camera
		public static Camera main {
			get {
				foreach (var go in GameObject.scene) {
					var camera = go.GetComponent<Camera> ();
					if (!(camera is null)) {
						return camera;
					}
				}
				return null;
			}
		}
	}

	public class Canvas : Behaviour {
		public float scaleFactor = 1;
	}

	public class AudioSource : Behaviour {

		public void Play () {
			System.Console.WriteLine ("sound: " + gameObject.name);
		}
	}

	// a portrait phone
	public static class Screen {
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class Application {

		public static int targetFrameRate;

		// no browser here: the address is printed
		public static void OpenURL (string url) {
			System.Console.WriteLine ("open url: " + url);
		}
	}

	// one fixed step a frame
	public static class Time {
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Random {

		static System.Random random = new System.Random ();

		// the upper bound is excluded
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Debug {

		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}

	public static class Input {

		// true during a frame that the host runs with a tap
		public static bool GetMouseButtonDown (int button) {
			return button == 0 && PlayerLoop.tapped;
		}
	}

	public static class Resources {

		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();

		public static Object Load (string path) {
			prefabs.TryGetValue (path, out var prefab);
			return prefab;
		}

		// keeps a prefab under its path and takes it out of the scene
		public static void register (string path, GameObject prefab) {
			prefab.leaveScene (false);
			prefabs[path] = prefab;
		}
	}

	// ints kept in memory; Save writes them to a file in the working directory, read back at the next start
	public static class PlayerPrefs {

		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs = load ();

		static Dictionary<string, int> load () {
			var loaded = new Dictionary<string, int> ();
			if (File.Exists (file)) {
				foreach (var line in File.ReadAllLines (file)) {
					var pair = line.Split ('=');
					loaded[pair[0]] = int.Parse (pair[1]);
				}
			}
			return loaded;
		}

		public static bool HasKey (string key) {
			return prefs.ContainsKey (key);
		}

		public static int GetInt (string key) {
			prefs.TryGetValue (key, out var value);
			return value;
		}

		public static void SetInt (string key, int value) {
			prefs[key] = value;
		}

		public static void Save () {
			var lines = new List<string> ();
			foreach (var pair in prefs) {
				lines.Add (pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines (file, lines);
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}
	}
}
