// Stand-in for the Unity engine (UnityEngine.Mathf, Random, Vector2, Vector3, Quaternion, Color, Color32, Rect): math value types.
using System;
using NV = System.Numerics.Vector3;
using NQ = System.Numerics.Quaternion;
#pragma warning disable 660, 661

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Sin(float f) => MathF.Sin(f);
		public static float Cos(float f) => MathF.Cos(f);
		public static float Abs(float f) => MathF.Abs(f);
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static int RoundToInt(float f) => (int)MathF.Round(f);
	}

	public static class Random
	{
		static System.Random r = new();
		public static void InitState(int seed) => r = new System.Random(seed);
		public static int Range(int min, int max) => max <= min ? min : r.Next(min, max);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => default;
		public static Vector3 one => new(1, 1, 1);
		public static Vector3 left => new(-1, 0, 0);
		internal NV N => new(x, y, z);
		internal static Vector3 V(NV v) => new(v.X, v.Y, v.Z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).N.LengthSquared() < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);

		// Critically damped spring towards target over about smoothTime seconds (one frame of Time.deltaTime).
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			float dt = Time.deltaTime, o = 2f / MathF.Max(0.0001f, smoothTime), k = o * dt;
			float e = 1f / (1f + k + 0.48f * k * k + 0.235f * k * k * k);
			Vector3 c = current - target, tmp = (currentVelocity + o * c) * dt;
			currentVelocity = (currentVelocity - o * tmp) * e;
			var r = target + (c + tmp) * e;
			if (NV.Dot((target - current).N, (r - target).N) > 0) { r = target; currentVelocity = zero; }
			return r;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal NQ N => new(x, y, z, w);
		static Quaternion Q(NQ q) => new(q.X, q.Y, q.Z, q.W);
		const float Rad = MathF.PI / 180;
		public static Quaternion identity => new(0, 0, 0, 1);
		// Unity order: z, then x, then y (degrees).
		public static Quaternion Euler(float x, float y, float z) => Q(NQ.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
		internal static Quaternion Inverse(Quaternion q) => Q(NQ.Inverse(q.N));
		public static Quaternion operator *(Quaternion a, Quaternion b) => Q(a.N * b.N);
		public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.V(NV.Transform(v.N, q.N));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => Q(NQ.Slerp(a.N, b.N, Mathf.Clamp(t, 0, 1)));

		public static Quaternion LookRotation(Vector3 forward)
		{
			// A zero forward gives identity silently here; Unity also returns identity but logs
			// that the viewing vector is zero.
			var f = forward.N;
			if (f.LengthSquared() < 1e-12f) return identity;
			f = NV.Normalize(f);
			var r = NV.Cross(NV.UnitY, f);
			r = r.LengthSquared() < 1e-12f ? NV.UnitX : NV.Normalize(r);
			var u = NV.Cross(f, r);
			return Q(NQ.CreateFromRotationMatrix(new System.Numerics.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public Vector3 eulerAngles
		{
			get
			{
				float sx = -2 * (y * z - x * w), ex, ey, ez = 0;
				if (MathF.Abs(sx) > 0.99999f) { ex = MathF.CopySign(MathF.PI / 2, sx); ey = MathF.Atan2(-2 * (x * z - y * w), 1 - 2 * (y * y + z * z)); }
				else
				{
					ex = MathF.Asin(sx);
					ey = MathF.Atan2(2 * (x * z + y * w), 1 - 2 * (x * x + y * y));
					ez = MathF.Atan2(2 * (x * y + z * w), 1 - 2 * (x * x + z * z));
				}
				static float D(float a) { a = a / Rad % 360; return a < 0 ? a + 360 : a; }
				return new Vector3(D(ex), D(ey), D(ez));
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new(1, 1, 1);
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
