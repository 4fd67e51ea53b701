using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What the Unity editor does for a scene: makes objects, adds components and sets their fields
/// as the inspector would. Art is blank: sprites are names only.
/// </summary>
static class Build
{
	public static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		if (!active) g.SetActive(false);
		return g;
	}

	/// <summary>Adds a component and sets its fields, public or serialized private, from
	/// name and value pairs.</summary>
	public static T Add<T>(GameObject g, params object[] fields) where T : Component, new()
	{
		T c = g.GetComponent<T>() ?? g.AddComponent<T>();
		for (int i = 0; i < fields.Length; i += 2) Set(c, (string)fields[i], fields[i + 1]);
		return c;
	}

	public static void Set(object target, string field, object value)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType) {
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null) { f.SetValue(target, value); return; }
		}
		throw new MissingFieldException(target.GetType().Name, field);
	}

	public static UISprite Sprite(string name, Transform parent, string sprite, float x = 0, float y = 0, bool active = true)
	{
		return Add<UISprite>(Obj(name, parent, x, y, active), "spriteName", sprite);
	}

	/// <summary>A button whose click reaches the targets, given as component and method pairs.</summary>
	public static UIButton Button(string name, Transform parent, float x, float y, params object[] targets)
	{
		UIButton b = Add<UIButton>(Obj(name, parent, x, y), "normalSprite", "Button_" + name, "disabledSprite", "Button_" + name + "_Disabled");
		for (int i = 0; i < targets.Length; i += 2) b.onClick.Add(new EventDelegate((MonoBehaviour)targets[i], (string)targets[i + 1]));
		return b;
	}

	/// <summary>A button with its own script T, whose method the click calls.</summary>
	public static T Tap<T>(string name, Transform parent, float x, float y, string method, params object[] fields) where T : MonoBehaviour, new()
	{
		UIButton b = Button(name, parent, x, y);
		T script = Add<T>(b.gameObject, fields);
		b.onClick.Add(new EventDelegate(script, method));
		return script;
	}

	/// <summary>A press and release area for a hold, sent to the targets' methods.</summary>
	public static UIEventTrigger Trigger(GameObject g, MonoBehaviour target, string press, string release)
	{
		UIEventTrigger t = Add<UIEventTrigger>(g);
		t.onPress.Add(new EventDelegate(target, press));
		t.onRelease.Add(new EventDelegate(target, release));
		return t;
	}

	public static UISlider Slider(string name, Transform parent, float x = 0, float y = 0)
	{
		return Add<UISlider>(Obj(name, parent, x, y));
	}

	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	public static AudioSource Music(string name, string clip, string tag)
	{
		GameObject g = Obj(name, null);
		g.tag = tag;
		AudioSource source = Add<AudioSource>(g, "clip", Clip(clip));
		source.Play();
		return source;
	}

	public static Camera Camera()
	{
		GameObject g = Obj("Main Camera", null);
		g.tag = "MainCamera";
		g.transform.localPosition = new Vector3(0, 0, -10);
		return Add<Camera>(g);
	}

	public static string[] Names(string prefix, int count)
	{
		var names = new string[count];
		for (int i = 0; i < count; i++) names[i] = prefix + i;
		return names;
	}
}
