// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Mathf, Color, Rect,
// Random): only what the game's scripts and the other stand-ins call. Written from the callers;
// rotations follow Unity's conventions (left-handed, Euler order Z, then X, then Y).
// Setting: UNITY_SEED seeds Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize() { this = normalized; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		// Like Unity, equality is approximate.
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Axis(Vector3 axis, float degrees)
		{
			double h = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}
		// Unity applies Z first, then X, then Y.
		public static Quaternion Euler(float x, float y, float z) { return Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z); }
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		// The rotation whose forward is forward and whose up is as near to up as it can be.
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if (f == Vector3.zero) return identity;
			Vector3 r = Vector3.Cross(up, f).normalized;
			if (r == Vector3.zero) r = Vector3.Cross(Vector3.forward, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			float m00 = r.x, m11 = u.y, m22 = f.z, tr = m00 + m11 + m22;
			if (tr > 0) { float s = (float)Math.Sqrt(tr + 1) * 2; return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4); }
			if (m00 > m11 && m00 > m22) { float s = (float)Math.Sqrt(1 + m00 - m11 - m22) * 2; return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s); }
			if (m11 > m22) { float s = (float)Math.Sqrt(1 + m11 - m00 - m22) * 2; return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s); }
			float s2 = (float)Math.Sqrt(1 + m22 - m00 - m11) * 2;
			return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4, (r.y - u.x) / s2);
		}

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 r = this * Vector3.right, u = this * Vector3.up, f = this * Vector3.forward;
				// Rows of the matrix Ry*Rx*Rz: m12 = -sin x, m10/m11 give z, m02/m22 give y.
				float sx = Mathf.Clamp(-f.y, -1f, 1f);
				float ex = (float)Math.Asin(sx), ey, ez;
				if (Math.Abs(sx) < 0.9999f) { ey = (float)Math.Atan2(f.x, f.z); ez = (float)Math.Atan2(r.y, u.y); }
				else { ey = (float)Math.Atan2(-r.z, r.x); ez = 0; }
				return new Vector3(Mathf.Repeat(ex * Mathf.Rad2Deg, 360), Mathf.Repeat(ey * Mathf.Rad2Deg, 360), Mathf.Repeat(ez * Mathf.Rad2Deg, 360));
			}
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float DeltaAngle(float current, float target)
		{
			float d = Repeat(target - current, 360f);
			return d > 180f ? d - 360f : d;
		}
		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp01(t);
			t = -2f * t * t * t + 3f * t * t;
			return to * t + from * (1f - t);
		}
		// A critically damped spring that reaches target in about smoothTime.
		public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime)
		{
			float dt = Time.deltaTime;
			if (dt <= 0f) return current;
			smoothTime = Max(0.0001f, smoothTime);
			float omega = 2f / smoothTime, x = omega * dt;
			float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (velocity + omega * change) * dt;
			velocity = (velocity - omega * temp) * exp;
			float result = target + (change + temp) * exp;
			if (target - current > 0f == result > target) { result = target; velocity = (result - target) / dt; }
			return result;
		}
		public static float SmoothDampAngle(float current, float target, ref float velocity, float smoothTime)
		{
			target = current + DeltaAngle(current, target);
			return SmoothDamp(current, target, ref velocity, smoothTime);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + width.ToString("F2") + ", " + height.ToString("F2") + ")"; }
	}

	public static class Random
	{
		static System.Random random = Seeded();
		static System.Random Seeded()
		{
			string s = Environment.GetEnvironmentVariable("UNITY_SEED");
			return s == null ? new System.Random() : new System.Random(int.Parse(s));
		}
		// The upper bound is left out, as in Unity's integer Range.
		public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
		/// <summary>
		/// The value max itself never comes out here, while Unity's float Range includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
