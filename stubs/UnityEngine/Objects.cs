// Plain stand-in for the Unity engine (UnityEngine), written for this project: Unity cannot run
// here. Objects, components, the transform hierarchy and the messages Unity sends them. Only the
// members that the game's scripts, the start program and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Models Unity's scene objects: a GameObject owns a list of components with its own Transform
	/// first, and each Transform links a parent and its children into a hierarchy whose world
	/// position is the sum of the local ones. An object that has been destroyed reads as false and
	/// equals null. Activation changes, added components, coroutines and copies go through the
	/// shared Engine's lists and calls.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// A destroyed object reads as false and equals null, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool an = !a, bn = !b; return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Copies a whole object with its children and components; references inside
		/// the copy point at the copied parts. The copy is named NAME(Clone).</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Engine.CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values) {
				if (o is Component comp) Engine.Relink(comp, map);
			}
			copy.transform.localPosition = source.transform.position;
			Engine.Wake(copy);
			return map[original];
		}

		/// <summary>
		/// The rotation argument is ignored and the copy only gets the position, while Unity also
		/// gives the copy that rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			(copy is Component c ? c.transform : ((GameObject)copy).transform).position = position;
			return copy;
		}

		/// <summary>Destroys a GameObject at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.destroyQueue.Add((GameObject)obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : (GameObject)target;
			go.transform.root.gameObject.kept = true;
		}

		internal object Copy() { return MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool kept, isAsset;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			var before = new List<GameObject>();
			Engine.Walk(this, g => { if (g.activeInHierarchy) before.Add(g); });
			activeSelf = value;
			Engine.Walk(this, g => { if (g.activeInHierarchy != before.Contains(g)) Engine.Activated(g, g.activeInHierarchy); });
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(need.type) == null) AddComponent(need.type);
			}
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (!Engine.building && !isAsset && activeInHierarchy) Engine.Activated(component, true);
			return component;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }
		public Component GetComponentInChildren(Type type) { return transform.GetComponentInChildren(type); }

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour b && Engine.Invoke(b, methodName)) received = true;
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Only an exact name is matched here, while Unity also takes a path with slashes to find a
		/// child.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		private GameObject owner;
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		/// <summary>Unity 4's property: whether the object is active.</summary>
		public bool active { get { return owner.activeInHierarchy; } }
		public AudioSource audio { get { return owner.audio; } }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponentInChildren(Type type) { return transform.GetComponentInChildren(type); }
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;
		internal bool awoken, started;
		public bool enabled
		{
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy && this is MonoBehaviour b) Engine.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return new Coroutine(this, null);
			}
			var co = new Coroutine(this, routine);
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			Coroutine co = StartCoroutine((System.Collections.IEnumerator)Engine.Call(this, Engine.Method(GetType(), methodName)));
			co.method = methodName;
			return co;
		}

		/// <summary>Stops the coroutines of this behaviour started by that method's name.</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in Engine.coroutines) {
				if (co.owner == this && co.method == methodName) co.done = true;
			}
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		/// <summary>World position: the parents' positions added up (no rotation or scale).</summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set {
				Vector3 world = position;
				bool wasActive = gameObject.activeInHierarchy;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
				if (wasActive != gameObject.activeInHierarchy) Engine.Walk(gameObject, g => Engine.Activated(g, !wasActive));
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public new Component GetComponentInChildren(Type type)
		{
			if (!gameObject.activeInHierarchy) return null;
			Component found = gameObject.GetComponent(type);
			for (int i = 0; found == null && i < children.Count; i++) found = children[i].GetComponentInChildren(type);
			return found;
		}
	}
}
