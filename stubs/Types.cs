// Stand-in for the Unity engine (not the engine itself): its value types and static services,
// with only what the scripts in src/ call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(Vector3 a, float d) { return d * a; }
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3) other; }
		public override int GetHashCode() { return (x, y, z).GetHashCode(); }
		public override string ToString() { return string.Format("({0:f1}, {1:f1}, {2:f1})", x, y, z); }
		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * Mathf.Deg2Rad / 2, s = (float) Math.Sin(half) / axis.magnitude;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float) Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color black { get { return new Color(0, 0, 0); } }
		public override string ToString() { return string.Format("RGBA({0:f3}, {1:f3}, {2:f3}, {3:f3})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float) (Math.PI / 180);
		public static float Pow(float f, float p) { return (float) Math.Pow(f, p); }
		public static float Sqrt(float f) { return (float) Math.Sqrt(f); }
		public static float Clamp01(float t) { return Math.Clamp(t, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random
	{
		static System.Random dice = new System.Random();
		public static int seed { set { dice = new System.Random(value); } }
		// The max is excluded.
		public static int Range(int min, int max) { return dice.Next(min, max); }
		/// <summary>
		/// The max is never returned here, since NextDouble stays below 1; Unity's float Range
		/// includes the max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float) dice.NextDouble() * (max - min); }
	}

	public static class Time
	{
		/// <summary>
		/// Here timeScale changes neither time nor deltaTime; in Unity it scales both.
		/// </summary>
		public static float time, deltaTime, timeScale = 1;
	}

	public enum KeyCode { A, D, S, W, Space, Mouse0 }

	public static class Input
	{
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool anyKeyDown { get { return down.Count > 0; } }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		internal static void Next()
		{
			down = nextDown;
			up = nextUp;
			nextDown = new HashSet<KeyCode>();
			nextUp = new HashSet<KeyCode>();
		}

		// Forgets the keys of a session before.
		internal static void Clear()
		{
			Next();
			Next();
			mousePosition = new Vector3();
		}
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static bool showCursor = true;
	}

	public static class Application
	{
		public static int loadedLevel;

		// The level is built again at the end of this frame.
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
	}

	public static class Resources
	{
		// An asset of the kind the file in the Resources folder beside the build holds, or null.
		public static Object Load(string path)
		{
			// Reads files from a folder beside the program and throws when that folder is missing;
			// Unity loads assets packed from Resources folders and gives null when none matches.
			foreach(string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*"))
			{
				if(file.EndsWith(".ttf"))
					return new Font { name = path };
				if(file.EndsWith(".wav"))
					return AudioClip.FromWav(path, File.ReadAllBytes(file));
			}
			return null;
		}
	}
}
