// Stand-in for the Unity engine (the host): the value types, time, randomness and input that the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 one => new Vector2(1, 1);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => (Vector2)Vector3.Lerp(a, b, t);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = System.Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Random {
		private static System.Random Source = new System.Random();

		public static void InitState(int seed) { Source = new System.Random(seed); }

		/// <summary>
		/// The upper bound is left out.
		/// </summary>
		public static int Range(int min, int max) => Source.Next(min, max);
	}

	/// <summary>
	/// Only the two Enter keys exist in this stub, whereas Unity's KeyCode names every key.
	/// </summary>
	public enum KeyCode { Return, KeypadEnter }

	public static class Input {
		internal static HashSet<KeyCode> Down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) => Down.Contains(key);
	}
}
