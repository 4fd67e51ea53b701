// Plain stand-in for the Unity engine: maths, time, input, camera and physics, sound, animation,
// saved preferences, logging and scene loading. Only the members that are called.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random
	{
		private static System.Random source = new System.Random();
		/// <summary>The int form excludes max, as in Unity.</summary>
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
	}

	public static class Time
	{
		/// <summary>Game time: frozen while timeScale is 0.</summary>
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
		/// <summary>Real time: runs on whatever timeScale is.</summary>
		public static float realtimeSinceStartup;
	}

	public struct Touch
	{
		public Vector2 deltaPosition;
	}

	/// <summary>The player's input for the current frame, set by the host and cleared after it.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static Vector2 mouseDelta;
		public static List<Touch> touches = new List<Touch>();

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
		public static float GetAxis(string axis) { return axis == "Mouse X" ? mouseDelta.x : axis == "Mouse Y" ? mouseDelta.y : 0; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void EndFrame()
		{
			mouseButtonDown = false;
			mouseDelta = new Vector2(0, 0);
			touches.Clear();
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	/// <summary>A flat box around its object, size in world units.</summary>
	public class BoxCollider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public static class Physics
	{
		/// <summary>Hits the nearest collider of an active object under the ray's x and y.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (GameObject g in Engine.objects) {
				var box = g.GetComponent<BoxCollider>();
				if (box == null || !g.activeInHierarchy) continue;
				Vector3 p = g.transform.position;
				if (Math.Abs(ray.origin.x - p.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= box.size.y / 2
					&& (hit.transform == null || p.z < hit.transform.position.z)) {
					hit.transform = g.transform;
				}
			}
			return hit.transform != null;
		}
	}

	/// <summary>An orthographic camera: a 960 x 640 screen, 100 pixels a world unit, centred on
	/// the camera.</summary>
	public class Camera : Behaviour
	{
		public const float width = 960, height = 640, pixelsPerUnit = 100;

		public static Camera main
		{
			get {
				GameObject g = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy);
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - width / 2) / pixelsPerUnit, c.y + (p.y - height / 2) / pixelsPerUnit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * pixelsPerUnit + width / 2, (p.y - c.y) * pixelsPerUnit + height / 2, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray { origin = ScreenToWorldPoint(p) }; }
	}

	public class AudioClip : Object { }

	/// <summary>A sound source: no sound is made; it keeps what it would play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public AudioClip lastOneShot;
		public void Play() { }
		public void PlayOneShot(AudioClip oneShot) { lastOneShot = oneShot; }
	}

	/// <summary>An animation controller: keeps its speed and parameters; no clip plays.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string parameter, bool value) { bools[parameter] = value; }
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	/// <summary>A curve through its keys, straight between them.</summary>
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public int length { get { return keys.Length; } }
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++) {
				if (time <= keys[i].time) {
					Keyframe a = keys[i - 1], b = keys[i];
					return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
				}
			}
			return keys[keys.Length - 1].value;
		}
	}

	/// <summary>Saved preferences, kept in memory for the run of the program only.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Debug
	{
		private static HashSet<string> logged = new HashSet<string>();
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		/// <summary>Each distinct exception prints once, as the console's Collapse shows it.</summary>
		public static void LogException(Exception e)
		{
			string line = e.GetType().Name + ": " + e.Message + " (in " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")";
			if (logged.Add(line)) Console.WriteLine(line);
		}
	}

	public static class Application
	{
		/// <summary>Replaces the loaded scenes with the named one at the end of the frame.</summary>
		public static void LoadLevelAsync(string levelName) { Engine.loadQueue.Add(new KeyValuePair<string, bool>(levelName, false)); }
		/// <summary>Builds the named scene on top of the loaded ones at the end of the frame.</summary>
		public static void LoadLevelAdditiveAsync(string levelName) { Engine.loadQueue.Add(new KeyValuePair<string, bool>(levelName, true)); }
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	/// <summary>The phone: a movie is a device call; the stand-in prints what would play.</summary>
	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Console.WriteLine("[movie] " + path + " (" + controlMode + ", " + scalingMode + ")");
		}
	}
}
