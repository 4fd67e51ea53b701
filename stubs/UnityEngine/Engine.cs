// Plain stand-in for the Unity engine: the player loop. It is not part of Unity's API; the start
// program (the host) uses it to register scenes, make prefabs and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Every live GameObject of the loaded scenes, in creation order.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>Scenes by name, as the build settings list them; each builds its objects.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<GameObject> destroyQueue = new List<GameObject>();
		internal static List<KeyValuePair<string, bool>> loadQueue = new List<KeyValuePair<string, bool>>();
		internal static bool building;
		public static int frameCount;
		public const float frameStep = 1f / 30f;

		/// <summary>Builds a scene: destroys all that DontDestroyOnLoad does not keep, unless
		/// additive, then sends Awake and OnEnable to the new objects once all are made.</summary>
		public static void Load(string scene, bool additive)
		{
			if (!scenes.ContainsKey(scene)) { Debug.LogError("Level '" + scene + "' couldn't be loaded"); return; }
			if (!additive) {
				foreach (GameObject g in objects.ToArray()) {
					if (g.transform.parent == null && !g.kept) DestroyNow(g);
				}
			}
			int first = objects.Count;
			building = true;
			try { scenes[scene](); } finally { building = false; }
			foreach (GameObject g in objects.GetRange(first, objects.Count - first)) {
				if (g.transform.parent == null) Wake(g);
			}
		}

		/// <summary>Makes a built object a prefab: an asset outside the scene, used by Instantiate.</summary>
		public static T Asset<T>(T root) where T : Component
		{
			Walk(root.gameObject, g => { g.isAsset = true; objects.Remove(g); });
			return root;
		}

		/// <summary>One frame: Start for what has not started, Update, coroutines, then the
		/// destroys and scene loads asked for during the frame. True when a scene loaded.</summary>
		public static bool Frame()
		{
			frameCount++;
			Time.realtimeSinceStartup += frameStep;
			Time.deltaTime = frameStep * Time.timeScale;
			Time.time += Time.deltaTime;
			for (bool again = true; again;) {
				again = false;
				foreach (MonoBehaviour b in Running()) {
					if (!b.started && Running(b)) { b.started = again = true; Send(b, "Start"); }
				}
			}
			foreach (MonoBehaviour b in Running()) {
				if (b.started && Running(b)) Send(b, "Update");
			}
			foreach (Coroutine co in coroutines.ToArray()) {
				if (co.Ready()) co.Step();
			}
			coroutines.RemoveAll(co => co.done);
			foreach (GameObject g in destroyQueue.ToArray()) DestroyNow(g);
			destroyQueue.Clear();
			var loads = loadQueue.ToArray();
			loadQueue.Clear();
			foreach (var load in loads) Load(load.Key, load.Value);
			Input.EndFrame();
			return loads.Length > 0;
		}

		private static bool Running(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		private static List<MonoBehaviour> Running()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray()) {
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray()) {
					if (c is MonoBehaviour b && Running(b)) list.Add(b);
				}
			}
			return list;
		}

		private static void DestroyNow(GameObject root)
		{
			if (!root) return;
			if (root.activeInHierarchy) root.SetActive(false);
			root.transform.parent = null;
			Walk(root, g => { g.destroyed = true; objects.Remove(g); g.components.ForEach(c => c.destroyed = true); });
		}

		internal static void Walk(GameObject g, Action<GameObject> visit)
		{
			visit(g);
			foreach (Transform child in g.transform.children.ToArray()) Walk(child.gameObject, visit);
		}

		/// <summary>Awake and OnEnable for everything active under root.</summary>
		internal static void Wake(GameObject root)
		{
			Walk(root, g => { if (g.activeInHierarchy) Activated(g, true); });
		}

		internal static void Activated(GameObject g, bool on)
		{
			if (building || g.isAsset) return;
			foreach (Component c in g.components.ToArray()) Activated(c, on);
		}

		/// <summary>A behaviour turned on or off with its object; coroutines stop when it goes off.</summary>
		internal static void Activated(Component c, bool on)
		{
			if (!(c is MonoBehaviour b)) return;
			if (on && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b.enabled && b.awoken && b.gameObject.activeInHierarchy == on) Send(b, on ? "OnEnable" : "OnDisable");
			if (!on) coroutines.ForEach(co => { if (co.owner == b) co.done = true; });
		}

		private static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		/// <summary>A method without parameters, public or not, of the type or its bases.</summary>
		internal static MethodInfo Method(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			if (!methods.TryGetValue(key, out MethodInfo found)) {
				for (Type t = type; found == null && t != null; t = t.BaseType) {
					found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = found;
			}
			return found;
		}

		/// <summary>Calls a method by name, as SendMessage and NGUI's targets do; an IEnumerator
		/// method starts as a coroutine. False when there is no such method.</summary>
		public static bool Invoke(MonoBehaviour b, string methodName)
		{
			MethodInfo m = Method(b.GetType(), methodName);
			if (m == null) return false;
			if (Call(b, m) is IEnumerator routine) b.StartCoroutine(routine);
			return true;
		}

		internal static void Send(MonoBehaviour b, string message)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m != null) Call(b, m);
		}

		/// <summary>Calls a script method; an exception is logged and the frame goes on.</summary>
		internal static object Call(object target, MethodInfo m)
		{
			try {
				return m.Invoke(target, null);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			if (!source.activeSelf) copy.SetActive(false);
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				var clone = (Component)c.Copy();
				clone.gameObject = copy;
				if (clone is Behaviour b) { b.awoken = b.started = false; }
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Points a copied component's references at the copied parts.</summary>
		internal static void Relink(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue(c);
					if (value is Object o && !ReferenceEquals(o, null) && map.TryGetValue(o, out Object copy)) {
						f.SetValue(c, copy);
					} else if (value is Object[] array) {
						var copied = (Object[])array.Clone();
						for (int i = 0; i < copied.Length; i++) {
							if (!ReferenceEquals(copied[i], null) && map.TryGetValue(copied[i], out Object e)) copied[i] = e;
						}
						f.SetValue(c, copied);
					}
				}
			}
		}
	}

	/// <summary>A running coroutine; it waits for null (a frame), WaitForSeconds in game time, or
	/// another Coroutine to end, going on in the frame that one ends.</summary>
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		internal bool done;
		internal string method;
		private int afterFrame;
		private object waitFor;
		private float until;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			done = routine == null;
		}

		internal bool Ready()
		{
			if (done || Engine.frameCount <= afterFrame) return false;
			if (waitFor is Coroutine other) return other.done;
			return waitFor == null || Time.time >= until - 1e-4f;
		}

		internal void Step()
		{
			bool more;
			try {
				more = routine.MoveNext();
			} catch (Exception e) {
				Debug.LogException(e);
				more = false;
			}
			if (!more) {
				done = true;
				foreach (Coroutine co in Engine.coroutines.ToArray()) {
					if (co.waitFor == this && !co.done) co.Step();
				}
				return;
			}
			afterFrame = Engine.frameCount;
			waitFor = routine.Current;
			if (waitFor is WaitForSeconds wait) until = Time.time + wait.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
