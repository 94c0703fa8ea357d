// Stand-in for the Unity engine: the math types that the scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public float magnitude { get { return (float) Math.Sqrt (x * x + y * y + z * z); } }
		// too short to have a direction: zero, as Unity gives
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize () { this = normalized; }

		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// degrees, turned about z, then x, then y, as Unity does
		public static Quaternion Euler (float x, float y, float z)
		{
			return Turn (0, 1, 0, y) * Turn (1, 0, 0, x) * Turn (0, 0, 1, z);
		}

		static Quaternion Turn (float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float) Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float) Math.Cos (half));
		}

		// the angles Euler takes, each between 0 and 360
		public Vector3 eulerAngles {
			get {
				double ex = Math.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1));
				double ey = Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (double radians)
		{
			float d = (float) (radians * 180 / Math.PI) % 360;
			return d < 0 ? d + 360 : d;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}
	}

	// Only built by TRS, so it keeps the three parts
	public struct Matrix4x4
	{
		Vector3 pos, scale;
		Quaternion rot;

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			Matrix4x4 m;
			m.pos = pos;
			m.rot = q;
			m.scale = s;
			return m;
		}

		// scaled, turned, then moved
		internal Vector3 MultiplyPoint3x4 (Vector3 p)
		{
			return pos + rot * new Vector3 (p.x * scale.x, p.y * scale.y, p.z * scale.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct LayerMask
	{
		public int value;
		/// <summary>
		/// Only an int converts to a LayerMask in this stub; Unity also converts a LayerMask back
		/// to an int implicitly.
		/// </summary>
		public static implicit operator LayerMask (int value) { LayerMask m; m.value = value; return m; }
	}

	public static class Mathf
	{
		public const float PI = (float) Math.PI;
		public static float Floor (float f) { return (float) Math.Floor (f); }
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Min (float a, float b) { return Math.Min (a, b); }
		public static float Max (float a, float b) { return Math.Max (a, b); }
		public static float Atan2 (float y, float x) { return (float) Math.Atan2 (y, x); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();
		/// <summary>
		/// NextDouble never returns 1, so this stub gives values from 0 up to but not including 1,
		/// unlike Unity's Random.value, which can also return 1.
		/// </summary>
		public static float value { get { return (float) generator.NextDouble (); } }
	}
}
