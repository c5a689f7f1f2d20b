// Stand-in for the Unity engine, which cannot be had here: the value types, Mathf and Random that
// the game's scripts use.
using System;

namespace UnityEngine
{
	public enum Space { World, Self }

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		internal static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }

		internal Vector3 normalized
		{
			get
			{
				float length = (float)Math.Sqrt (x * x + y * y + z * z);
				// A tiny nonzero vector is still scaled to length 1 here, where Unity's normalized
				// gives the zero vector below a small length.
				return length > 0f ? this * (1f / length) : this;
			}
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0f, 0f, 0f, 1f); } }

		/// <summary>Rotates by z, then x, then y degrees, as Unity does.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (0f, 1f, 0f, y) * Axis (1f, 0f, 0f, x) * Axis (0f, 0f, 1f, z);
		}

		private static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0f) * q.Inverse ();
			return new Vector3 (r.x, r.y, r.z);
		}

		internal Quaternion Inverse () { return new Quaternion (-x, -y, -z, w); }

		/// <summary>Unit length; the all-zero quaternion becomes the identity, as in Unity.</summary>
		internal Quaternion Normalized ()
		{
			float length = (float)Math.Sqrt (x * x + y * y + z * z + w * w);
			return length > 0f ? new Quaternion (x / length, y / length, z / length, w / length) : identity;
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

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		internal float distance;
	}

	public static class Mathf
	{
		public static float PingPong (float t, float length)
		{
			float cycle = t % (2f * length);
			if (cycle < 0f) { cycle += 2f * length; }
			return length - Math.Abs (cycle - length);
		}
	}

	public static class Random
	{
		private static readonly System.Random generator = new System.Random ();

		/// <summary>
		/// NextDouble stays below 1, so value never returns 1 and Range never returns max, though
		/// Unity's float versions can return both ends.
		/// </summary>
		public static float value { get { return (float)generator.NextDouble (); } }

		public static float Range (float min, float max) { return min + (float)generator.NextDouble () * (max - min); }
	}
}
