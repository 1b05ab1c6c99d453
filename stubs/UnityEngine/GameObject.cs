// Stand-in for the Unity engine, which can't be had here: objects of the scene, without a hierarchy.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// A new object NAME(Clone) with the original's tag, active state and scale, at position,
		/// holding a copy of each of its components; its Start runs on the next frame. Nothing
		/// turns here, so the rotation is not kept.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.SetActive (original.activeSelf);
			copy.transform.position = position;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components) {
				Component part = (Component) c.MemberwiseClone ();
				part.gameObject = copy;
				if (part is MonoBehaviour) ((MonoBehaviour) part).started = false;
				copy.components.Add (part);
			}
			return copy;
		}

		public static void Destroy (GameObject obj) {
			Engine.Remove (obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform = new Transform ();
		public List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>
		/// The new object is part of the scene at once.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public Component AddComponent (System.Type type) {
			Component part = (Component) System.Activator.CreateInstance (type);
			part.gameObject = this;
			components.Add (part);
			return part;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T) c;
			}
			return null;
		}

		/// <summary>
		/// By the name of the component's type.
		/// </summary>
		public Component GetComponent (string type) {
			foreach (Component c in components) {
				if (c.GetType ().Name == type) return c;
			}
			return null;
		}

		/// <summary>
		/// There is no hierarchy here, so this is the object itself.
		/// </summary>
		public T GetComponentInParent<T> () where T : Component {
			return GetComponent<T> ();
		}

		/// <summary>
		/// Calls the method of that name, private or not, on each behaviour that has it.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour) ((MonoBehaviour) c).Call (methodName, value);
			}
		}

		/// <summary>
		/// The first active object of exactly that name.
		/// </summary>
		public static GameObject Find (string name) {
			foreach (GameObject o in Engine.objects) {
				if (o.active && o.name == name) return o;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject o in Engine.objects) {
				if (o.active && o.tag == tag) found.Add (o);
			}
			return found.ToArray ();
		}
	}
}
