// Part of the stand-in for the Unity engine: vectors, rotations, rectangles, colours and random numbers.
using System;
using System.Globalization;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	public static Vector3 operator *(float f, Vector3 a) => a * f;
	public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);
	public float magnitude => MathF.Sqrt(Dot(this, this));
	public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
	public void Normalize() { this = normalized; }
	public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static float Angle(Vector3 a, Vector3 b) => MathF.Acos(Math.Clamp(Dot(a.normalized, b.normalized), -1f, 1f)) * Mathf.Rad2Deg;
	/// <summary>Turns the direction and eases the length between a and b.</summary>
	public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
		t = Math.Clamp(t, 0f, 1f);
		float ma = a.magnitude, mb = b.magnitude;
		if (ma < 1e-5f || mb < 1e-5f) return a + (b - a) * t;
		Vector3 da = a / ma, db = b / mb;
		float dot = Math.Clamp(Dot(da, db), -1f, 1f), th = MathF.Acos(dot) * t;
		Vector3 across = (db - da * dot).normalized;
		return (da * MathF.Cos(th) + across * MathF.Sin(th)) * (ma + (mb - ma) * t);
	}
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
}

/// <summary>Rotations in Unity's order: z, then x, then y, in degrees.</summary>
public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	static Quaternion Axis(float degrees, float ax, float ay, float az) {
		float h = degrees * Mathf.Deg2Rad / 2, s = MathF.Sin(h);
		return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(h));
	}
	public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
	/// <summary>Faces forward with the world's up kept up.</summary>
	public static Quaternion LookRotation(Vector3 forward) {
		Vector3 f = forward.normalized;
		return Euler(-MathF.Asin(Math.Clamp(f.y, -1f, 1f)) * Mathf.Rad2Deg, MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
	}
	public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z), t = 2 * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		t = Math.Clamp(t, 0f, 1f);
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
		dot *= sign;
		float ka = 1 - t, kb = t * sign;
		if (dot < 0.9995f) {
			float th = MathF.Acos(dot), s = MathF.Sin(th);
			ka = MathF.Sin((1 - t) * th) / s;
			kb = MathF.Sin(t * th) / s * sign;
		}
		Quaternion q = new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb);
		float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
	}
	public Vector3 eulerAngles { get {
		float m02 = 2 * (x * z + w * y), m12 = 2 * (y * z - w * x), m22 = 1 - 2 * (x * x + y * y);
		float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), m20 = 2 * (x * z - w * y), m00 = 1 - 2 * (y * y + z * z);
		float ex = MathF.Asin(Math.Clamp(-m12, -1f, 1f)), ey, ez = 0;
		if (MathF.Abs(m12) < 0.9999f) { ey = MathF.Atan2(m02, m22); ez = MathF.Atan2(m10, m11); }
		else ey = MathF.Atan2(-m20, m00);
		return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
	} }
	static float Wrap(float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;
}

public struct Mathf {
	public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
	public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white => new Color(1, 1, 1, 1);
}

public class Random {
	/// <summary>
	/// Values come from a System.Random seeded with 1, which Engine.Begin reseeds, so every run
	/// repeats one sequence. Unity seeds its own generator differently on each start, so its values
	/// differ from these.
	/// </summary>
	internal static System.Random numbers = new System.Random(1);
	/// <summary>An int from min up to, not including, max.</summary>
	public static int Range(int min, int max) => max <= min ? min : numbers.Next(min, max);
}
}
