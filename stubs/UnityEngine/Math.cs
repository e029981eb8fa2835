// Stand-in for the Unity engine: vectors, rotations and bounds.

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			var d = a - b;
			return (float)System.Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	// kept as its Euler angles, in degrees
	public struct Quaternion {

		public Vector3 eulerAngles;

		/// <summary>
		/// Euler keeps the angles as given, so a z of -15 reads back as -15, whereas Unity returns
		/// eulerAngles within 0 to 360, here 345.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public struct Bounds {

		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 min { get { return center - size * 0.5f; } }

		public Vector3 max { get { return center + size * 0.5f; } }
	}
}
