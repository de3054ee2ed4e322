// Stand-in for the Unity engine's math: vectors, rotations and colours.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return (float) Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		/// <summary>
		/// Internal in this stub, while Unity's Vector3.Cross is public.
		/// </summary>
		internal static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		// Turns current toward target by at most maxRadiansDelta, and its length by at most maxMagnitudeDelta.
		public static Vector3 RotateTowards (Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta) {
			float from = current.magnitude, to = target.magnitude;
			if (from == 0 || to == 0)
				return current;
			Vector3 a = current / from, b = target / to;
			double angle = Math.Acos (Math.Clamp (a.x * b.x + a.y * b.y + a.z * b.z, -1f, 1f));
			Vector3 dir = b;
			if (angle > maxRadiansDelta) {
				Vector3 axis = Cross (a, b);
				if (axis.magnitude < 1e-6f)
					axis = Math.Abs (a.y) < 0.9f ? up : right;
				dir = Quaternion.AngleAxis (maxRadiansDelta * 180 / (float) Math.PI, axis) * a;
			}
			return dir * (from + Math.Clamp (to - from, -maxMagnitudeDelta, maxMagnitudeDelta));
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			double half = angle * Math.PI / 360;
			Vector3 v = axis / axis.magnitude * (float) Math.Sin (half);
			return new Quaternion (v.x, v.y, v.z, (float) Math.Cos (half));
		}
		// Unity's order: z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}
		// Faces forward with Vector3.up kept up.
		public static Quaternion LookRotation (Vector3 forward) {
			double flat = Math.Sqrt (forward.x * forward.x + forward.z * forward.z);
			float yaw = (float) (Math.Atan2 (forward.x, forward.z) * 180 / Math.PI);
			float pitch = (float) (-Math.Atan2 (forward.y, flat) * 180 / Math.PI);
			return Euler (pitch, yaw, 0);
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color black { get { return new Color (0, 0, 0, 1); } }
	}
}
