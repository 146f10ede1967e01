// A stand-in for the Unity engine, not the engine: the value types, Random and Time that the
// game's scripts call.
using System;

namespace UnityEngine {

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		/// <summary>t is clamped to 0..1.</summary>
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {

		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Rotates z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z) {
			return Multiply(Axis(0, 1, 0, y), Multiply(Axis(1, 0, 0, x), Axis(0, 0, 1, z)));
		}

		/// <summary>t is clamped to 0..1; the result is normalized.</summary>
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0, 1);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t,
				a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
			float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		/// <summary>The z angle in degrees, 0 to 360, for the host to print.</summary>
		public float zAngle {
			get {
				float a = MathF.Atan2(2 * (x * y + w * z), w * w - x * x + y * y - z * z) * 180 / MathF.PI;
				return a < 0 ? a + 360 : a;
			}
		}

		internal static Quaternion Multiply(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		static Quaternion Axis(float ax, float ay, float az, float degrees) {
			float half = degrees * MathF.PI / 360;
			float s = MathF.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(half));
		}
	}

	public struct Color {

		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>t is clamped to 0..1.</summary>
		public static Color Lerp(Color a, Color b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Random {

		static System.Random draws = new System.Random();

		/// <summary>Fixes the draws that follow, so a test can repeat them.</summary>
		public static int seed {
			set { draws = new System.Random(value); }
		}

		/// <summary>Both ends included.</summary>
		public static float Range(float min, float max) {
			return min + (float)(draws.Next(0x1000001) / (double)0x1000000) * (max - min);
		}

		/// <summary>The max is excluded, in either order: Range(4, -4) gives -3 to 4.</summary>
		public static int Range(int min, int max) {
			if (min > max) {
				return draws.Next(max + 1, min + 1);
			}
			return min < max ? draws.Next(min, max) : min;
		}
	}

	public static class Time {

		public static float timeScale = 1;

		/// <summary>One frame is 1/60 s of game time.</summary>
		public static float deltaTime => timeScale / 60f;
	}
}
