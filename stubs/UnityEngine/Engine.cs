// Stand-in for the Unity engine, which can't be had here: its player loop, scene, clock, saved
// settings, random numbers, input and application calls, as far as the game and the host use them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// The scene and the frame loop; the host builds the objects and runs the frames.
	/// </summary>
	public static class Engine {

		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<Scheduled> invokes = new List<Scheduled> ();
		internal static List<Scheduled> coroutines = new List<Scheduled> ();

		/// <summary>
		/// One frame of Time.fixedDeltaTime: Start, FixedUpdate and due Invokes (while time runs),
		/// Update, coroutine steps; keys pressed for the frame are released.
		/// </summary>
		public static void Frame () {
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b.isActiveAndEnabled && !b.started) {
					b.started = true;
					b.Call ("Start", null);
				}
			}
			if (Time.timeScale > 0) {
				Send ("FixedUpdate");
				Time.now += Time.fixedDeltaTime * Time.timeScale;
				foreach (Scheduled s in invokes.ToArray ()) {
					if (s.due <= Time.now + 0.0001 && invokes.Remove (s)) s.owner.Call (s.method, null);
				}
			}
			Send ("Update");
			foreach (Scheduled s in coroutines.ToArray ()) {
				if (!s.routine.MoveNext ()) coroutines.Remove (s);
			}
			Input.keys.Clear ();
		}

		/// <summary>
		/// Takes every object out of the scene, as a level load does.
		/// </summary>
		public static void Unload () {
			foreach (GameObject o in objects.ToArray ()) Remove (o);
		}

		internal static void Remove (GameObject o) {
			objects.Remove (o);
			o.SendMessage ("OnDestroy", null);
			invokes.RemoveAll (s => s.owner.gameObject == o);
			coroutines.RemoveAll (s => s.owner.gameObject == o);
		}

		static void Send (string message) {
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b.isActiveAndEnabled && b.started) b.Call (message, null);
			}
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			foreach (GameObject o in objects) {
				foreach (Component c in o.components) {
					if (c is MonoBehaviour) all.Add ((MonoBehaviour) c);
				}
			}
			return all;
		}
	}

	/// <summary>
	/// An Invoke waiting for its time, or a running coroutine.
	/// </summary>
	class Scheduled {
		public MonoBehaviour owner;
		public string method;
		public double due;
		public IEnumerator routine;
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static double now;

		public static float time {
			get { return (float) now; }
		}
	}

	public enum NetworkReachability {
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Application {
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>The level the host loads at the end of the frame, or -1.</summary>
		public static int levelToLoad = -1;
		public static bool quitRequested;

		public static void LoadLevel (int index) {
			levelToLoad = index;
		}

		public static void Quit () {
			quitRequested = true;
		}
	}

	public static class Screen {
		public static void SetResolution (int width, int height, bool fullscreen) {
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		public static SortedDictionary<string, int> values = new SortedDictionary<string, int> ();

		public static int GetInt (string key) {
			return GetInt (key, 0);
		}

		public static int GetInt (string key, int defaultValue) {
			int value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static void InitState (int seed) {
			random = new System.Random (seed);
		}

		/// <summary>The upper bound is left out.</summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public enum KeyCode {
		Escape
	}

	/// <summary>
	/// Fed by the host: the keys in keys are down for one frame.
	/// </summary>
	public static class Input {
		public static Vector3 acceleration;
		public static List<string> keys = new List<string> ();

		public static bool GetKey (string name) {
			return keys.Contains (name);
		}

		public static bool GetKeyDown (string name) {
			return GetKey (name);
		}

		public static bool GetKeyDown (KeyCode key) {
			return GetKey (key.ToString ().ToLower ());
		}
	}
}
