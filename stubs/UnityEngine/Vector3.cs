/*
 * Equals uses the approximate ==, while Unity's Equals compares the components exactly, so
 * Contains and dictionary lookups can match vectors that Unity keeps apart.
 */
using System;

// Stand-in for the engine's Vector3.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 down { get { return new Vector3(0, -1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized { get { float m = magnitude; return m > 1E-05f ? this / m : zero; } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static float Angle(Vector3 from, Vector3 to)
		{
			float m = from.magnitude * to.magnitude;
			if (m < 1E-15f) return 0;
			double cos = Math.Max(-1, Math.Min(1, (from.x * to.x + from.y * to.y + from.z * to.z) / m));
			return (float)(Math.Acos(cos) * 180 / Math.PI);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1E-05f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
	}
}
