// Stand-in for the Unity engine's value types and static services (Vector2/3, Quaternion, Color,
// Mathf, Random, Time, Debug, Screen, Application): only the members the scripts and the host call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static float Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override bool Equals(object o) { return o is Vector2 && this == (Vector2)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>A rotation about z only, which is all a 2D game turns.</summary>
	public struct Quaternion
	{
		float angle;
		public static Quaternion identity { get { return new Quaternion(); } }
		/// <summary>
		/// x and y are dropped here, whereas Unity's Euler builds a full 3D rotation from all
		/// three.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) { Quaternion q = new Quaternion(); q.angle = z; return q; }
		public Vector3 eulerAngles {
			get { return new Vector3(0, 0, (angle % 360 + 360) % 360); }
			set { angle = value.z; }
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	}

	public static class Random
	{
		public static System.Random generator = new System.Random();
		/// <summary>Integer range: max is exclusive, as in Unity.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		/// <summary>
		/// max can never be returned here, whereas Unity's float Range includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 1/60 second per step, where Unity measures each frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1080 by 1920 here, while Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public enum SystemLanguage { Japanese, English }

	public enum KeyCode { Escape }

	public static class Application
	{
		public static string persistentDataPath { get; set; }
		public static string streamingAssetsPath { get { return System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
		/// <summary>
		/// Always Japanese here, unlike Unity, which reports the device language.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.Japanese; } }
		public static string loadedLevelName { get { return SceneManagement.SceneManager.loadedScene; } }
		public static bool quitRequested;
		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
		/// <summary>
		/// Only prints the path, whereas Unity writes the screenshot file.
		/// </summary>
		public static void CaptureScreenshot(string name) { Console.WriteLine("[CaptureScreenshot] " + System.IO.Path.Combine(persistentDataPath, name)); }
		public static void Quit() { Console.WriteLine("[Quit]"); quitRequested = true; }
	}
}
