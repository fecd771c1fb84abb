// Stand-in for the engine's math types: vectors, quaternions (Euler angles applied z, x, y),
// Mathf, Random, Color and Rect. System.Numerics does the quaternion work.
using System;
using NV = System.Numerics.Vector3;
using NQ = System.Numerics.Quaternion;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2 (0, 0);
		public static Vector2 right => new Vector2 (1, 0);
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static float Distance (Vector2 a, Vector2 b) => Vector3.Distance (a, b);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public override string ToString () => $"({x:F1}, {y:F1})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3 (NV v) : this (v.X, v.Y, v.Z) {}
		internal NV n => new NV (x, y, z);
		public float this [int i] {
			get => i == 0 ? x : i == 1 ? y : z;
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 left => new Vector3 (-1, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => n.Length ();
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.n + b.n);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.n - b.n);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.n);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.n * d);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.n / d);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot (Vector3 a, Vector3 b) => NV.Dot (a.n, b.n);
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (NV.Cross (a.n, b.n));
		public static Vector3 Scale (Vector3 a, Vector3 b) => new Vector3 (a.n * b.n);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		Quaternion (NQ q) : this (q.X, q.Y, q.Z, q.W) {}
		NQ q => new NQ (x, y, z, w);
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.q * b.q);
		public static Vector3 operator * (Quaternion a, Vector3 v) => new Vector3 (NV.Transform (v.n, a.q));
		public static Quaternion Euler (float x, float y, float z) => new Quaternion (NQ.CreateFromYawPitchRoll (y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		public static Quaternion Euler (Vector3 e) => Euler (e.x, e.y, e.z);
		public static Quaternion AngleAxis (float angle, Vector3 axis) => new Quaternion (NQ.CreateFromAxisAngle (axis.normalized.n, angle * Mathf.Deg2Rad));
		public static Quaternion Inverse (Quaternion a) => new Quaternion (NQ.Inverse (a.q));
		// with the world's up kept up
		public static Quaternion LookRotation (Vector3 forward) => Euler (-MathF.Asin (forward.normalized.y) * Mathf.Rad2Deg, MathF.Atan2 (forward.x, forward.z) * Mathf.Rad2Deg, 0);
		public Vector3 eulerAngles => new Vector3 (Deg (MathF.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1))),
			Deg (MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), Deg (MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
		static float Deg (float r) => (r * Mathf.Rad2Deg % 360 + 360) % 360;
		public void ToAngleAxis (out float angle, out Vector3 axis)
		{
			var u = NQ.Normalize (q);
			angle = 2 * MathF.Acos (Math.Clamp (u.W, -1, 1)) * Mathf.Rad2Deg;
			axis = new Vector3 (u.X, u.Y, u.Z).normalized;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Abs (float f) => MathF.Abs (f);
		public static float Floor (float f) => MathF.Floor (f);
		public static float Sin (float f) => MathF.Sin (f);
		public static float Max (float a, float b) => MathF.Max (a, b);
	}

	public static class Random
	{
		static System.Random r = new System.Random ();
		// the maximum is left out
		public static int Range (int min, int max) => r.Next (min, max);
		/// <summary>
		/// The value here is never 1, while Unity's Random.value can return 1.
		/// </summary>
		public static float value => r.NextSingle ();
		public static Vector3 onUnitSphere {
			get { float z = 2 * value - 1, a = 2 * MathF.PI * value, s = MathF.Sqrt (1 - z * z); return new Vector3 (s * MathF.Cos (a), s * MathF.Sin (a), z); }
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color (1, 1, 1);
		public static Color red => new Color (1, 0, 0);
		public override string ToString () => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
