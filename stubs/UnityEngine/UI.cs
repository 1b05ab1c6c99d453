// Stand-in for the Unity engine, which can't be had here: the UI parts the game uses, without drawing.
using UnityEngine.Events;

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	public class UnityEvent {
		UnityAction listeners;

		public void AddListener (UnityAction call) {
			listeners += call;
		}

		public void Invoke () {
			if (listeners != null) listeners ();
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	/// <summary>
	/// The host clicks it only while it is enabled and its object active.
	/// </summary>
	public class Button : Behaviour {
		public UnityEvent onClick = new UnityEvent ();
	}

	/// <summary>
	/// Its value is kept between minValue and maxValue.
	/// </summary>
	public class Slider : Component {
		public float minValue = 0f;
		public float maxValue = 1f;
		float current;

		public float value {
			get { return current; }
			set { current = System.Math.Clamp (value, minValue, maxValue); }
		}
	}

	public class InputField : Component {
		public string text = "";
	}
}
