// Stand-in for the Unity engine, which can't be had here: its value types.
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator * (Vector3 v, float d) {
			return new Vector3 (v.x * d, v.y * d, v.z * d);
		}

		/// <summary>
		/// Unrounded here; Unity rounds each part.
		/// </summary>
		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	/// <summary>
	/// Nothing turns here, so a rotation holds nothing.
	/// </summary>
	public struct Quaternion {
		public static Quaternion identity {
			get { return new Quaternion (); }
		}

		/// <summary>
		/// Angles ignored here; Unity's Euler builds a rotation from them.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return identity;
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color grey {
			get { return new Color (0.5f, 0.5f, 0.5f, 1f); }
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}
}
