// Stand-in for the Unity 4 engine's value types and maths: Vector2, Vector3, Quaternion (a turn
// about y alone), Color, Color32, Mathf and Random, with only the members that are called.
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;

	public Vector2(float x, float y) {
		this.x = x;
		this.y = y;
	}

	public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
	public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
}

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public Vector3(float x, float y) : this(x, y, 0) {
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

	public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }
	public Vector3 normalized { get { return magnitude > 0.00001f ? this * (1 / magnitude) : new Vector3(0, 0, 0); } }

	public static float Distance(Vector3 a, Vector3 b) {
		return (a - b).magnitude;
	}

	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
		Vector3 to = target - current;
		float left = to.magnitude;
		return left <= maxDistanceDelta || left == 0 ? target : current + to * (maxDistanceDelta / left);
	}
}

/// <summary>
/// A turn about y alone, y in degrees.
/// </summary>
public struct Quaternion {
	/// <summary>
	/// Only the turn about y is kept, in degrees, so x and z of eulerAngles are always 0; Unity's
	/// Quaternion holds four components and any rotation.
	/// </summary>
	internal float y;

	public Quaternion(float y) {
		this.y = y;
	}

	public static Quaternion identity { get { return new Quaternion(0); } }

	public Vector3 eulerAngles {
		get {
			float a = y % 360;
			if (a < 0)
				a += 360;
			return new Vector3(0, a >= 360 ? a - 360 : a, 0);
		}
	}

	public static Quaternion LookRotation(Vector3 forward) {
		// The height of forward is dropped, so the result only turns about y, where Unity's
		// LookRotation also tilts up or down.
		return new Quaternion(Mathf.Atan2(forward.x, forward.z) * Mathf.Rad2Deg);
	}
}

public struct Color {
	public float r, g, b, a;

	public Color(float r, float g, float b, float a) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public static Color white { get { return new Color(1, 1, 1, 1); } }

	public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }

	public static implicit operator Color32(Color c) {
		return new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));
	}

	static byte Byte(float f) {
		return (byte)Math.Round(Mathf.Clamp01(f) * 255);
	}
}

public struct Color32 {
	public byte r, g, b, a;

	public Color32(byte r, byte g, byte b, byte a) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}
}

public static class Mathf {
	const float PI = (float)Math.PI;
	public const float Deg2Rad = PI / 180;
	public const float Rad2Deg = 180 / PI;

	public static float Sin(float f) { return (float)Math.Sin(f); }
	public static float Cos(float f) { return (float)Math.Cos(f); }
	public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
	public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	public static float Max(float a, float b) { return Math.Max(a, b); }
	public static int Max(int a, int b) { return Math.Max(a, b); }
	public static int Min(int a, int b) { return Math.Min(a, b); }
	public static float Clamp01(float f) { return Math.Clamp(f, 0, 1); }

	public static float Lerp(float a, float b, float t) {
		return a + (b - a) * Clamp01(t);
	}
}

public static class Random {
	static System.Random draw = new System.Random();

	/// <summary>
	/// Setting it starts the draws again from that seed.
	/// </summary>
	public static int seed {
		set { draw = new System.Random(value); }
	}

	/// <summary>
	/// An int from min up to max, max excluded.
	/// </summary>
	public static int Range(int min, int max) {
		return draw.Next(min, max);
	}

	/// <summary>
	/// A float from min to max, both included.
	/// </summary>
	public static float Range(float min, float max) {
		return min + (float)draw.NextDouble() * (max - min);
	}
}

}
