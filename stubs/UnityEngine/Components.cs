// Stand-in for the Unity engine, which can't be had here: the components the game uses. Physics,
// rendering and sound are not rebuilt: positions change only through the scripts and the host.
using System.Collections;
using System.Reflection;

namespace UnityEngine {

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public override string ToString () {
			return GetType ().Name;
		}
	}

	public class Behaviour : Component {
		public Behaviour () {
			enabled = true;
		}

		public bool enabled { get; set; }

		public bool isActiveAndEnabled {
			get { return enabled && gameObject.activeSelf; }
		}

		public override string ToString () {
			return base.ToString () + " enabled " + enabled;
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Calls the named method after that much scaled game time, also when the object was
		/// deactivated meanwhile.
		/// </summary>
		public void Invoke (string methodName, float time) {
			Scheduled s = new Scheduled ();
			s.owner = this;
			s.method = methodName;
			s.due = Time.now + time;
			Engine.invokes.Add (s);
		}

		/// <summary>
		/// Runs the routine to its first yield at once, then one step a frame.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			if (!routine.MoveNext ()) return;
			Scheduled s = new Scheduled ();
			s.owner = this;
			s.routine = routine;
			Engine.coroutines.Add (s);
		}

		internal void Call (string methodName, object value) {
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			object[] args = m.GetParameters ().Length == 0 ? null : new object[] { value };
			m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Halo : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>
		/// Nothing has a parent here.
		/// </summary>
		public Vector3 lossyScale {
			get { return localScale; }
		}

		public Vector3 up {
			get { return new Vector3 (0, 1, 0); }
		}

		public Vector3 right {
			get { return new Vector3 (1, 0, 0); }
		}

		public void Translate (float x, float y, float z) {
			position = new Vector3 (position.x + x, position.y + y, position.z + z);
		}
	}

	/// <summary>
	/// No gravity and no collisions: AddForce only changes the velocity.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;

		public void AddForce (Vector3 force) {
			Vector3 change = force * (Time.fixedDeltaTime / mass);
			velocity = new Vector3 (velocity.x + change.x, velocity.y + change.y, velocity.z + change.z);
		}

		public override string ToString () {
			return "Rigidbody velocity " + velocity + " isKinematic " + isKinematic;
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class Collision {
		public GameObject gameObject;

		public Collision (GameObject other) {
			gameObject = other;
		}
	}

	public class Renderer : Component {
		public Material material;

		public override string ToString () {
			return "Renderer material " + material.name + " " + material.color;
		}
	}

	public class Material : Object {
		public Color color = new Color (1, 1, 1, 1);
	}

	/// <summary>
	/// No sound device here: a clip played is not heard.
	/// </summary>
	public class AudioSource : Component {
		public float volume = 1f;

		public void PlayOneShot (AudioClip clip) {
		}

		public void PlayOneShot (AudioClip clip, float volumeScale) {
		}

		public override string ToString () {
			return "AudioSource volume " + volume;
		}
	}

	public class AudioClip : Object {
	}

	public class Animation : Component {
	}
}
