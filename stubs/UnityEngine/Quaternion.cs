/*
 * Euler takes only a Vector3, without Unity's three-float overload, and there is no == operator or
 * rotation of a Vector3, both of which Unity has.
 */
using System;

// Stand-in for the engine's Quaternion: rotations from Euler angles (z, then x, then y) and their blend.
namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler(Vector3 euler)
		{
			double h = Math.PI / 360;
			Quaternion qx = new Quaternion((float)Math.Sin(euler.x * h), 0, 0, (float)Math.Cos(euler.x * h));
			Quaternion qy = new Quaternion(0, (float)Math.Sin(euler.y * h), 0, (float)Math.Cos(euler.y * h));
			Quaternion qz = new Quaternion(0, 0, (float)Math.Sin(euler.z * h), (float)Math.Cos(euler.z * h));
			return qy * qx * qz;
		}

		// Blends a toward b by t (0 to 1) along the shorter way, then normalizes.
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t;
			Quaternion q = new Quaternion(a.x * (1 - t) + b.x * s, a.y * (1 - t) + b.y * s, a.z * (1 - t) + b.z * s, a.w * (1 - t) + b.w * s);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}
}
