// Small working replacement for the NGUI user-interface kit, written for this project from what
// the game's scripts call: sprites by name (no art is drawn), buttons, toggles, sliders, press
// events and tweens. Only the members that are called.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A script method to call: a component and the name of a method without parameters,
/// public or private.</summary>
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) {
			if (d.target && !Engine.Invoke(d.target, d.methodName)) Debug.LogError(d.target.GetType().Name + "." + d.methodName + " not found");
		}
	}
}

public static class NGUITools
{
	public static float soundVolume = 1f;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

/// <summary>A click reaches the targets only while the button is enabled.</summary>
public class UIButton : MonoBehaviour
{
	public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
	public bool isEnabled = true;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}

/// <summary>A tap flips the value; each change notifies the targets. Toggles of one group
/// (other than 0) are on one at a time.</summary>
public class UIToggle : MonoBehaviour
{
	public int group;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	private bool state;

	public bool value
	{
		get { return state; }
		set {
			if (state == value) return;
			state = value;
			if (value && group != 0) {
				foreach (GameObject g in Engine.objects.ToArray()) {
					var other = g.GetComponent<UIToggle>();
					if (other != null && other != this && other.group == group) other.value = false;
				}
			}
			EventDelegate.Execute(onChange);
		}
	}

	public void OnClick() { value = !value; }
}

public class UISlider : MonoBehaviour
{
	private float current;
	public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
}

/// <summary>Press and release of a widget, sent to their targets.</summary>
public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	public void OnPress(bool pressed) { EventDelegate.Execute(pressed ? onPress : onRelease); }
}

/// <summary>Runs from its start value to its end value over duration once played.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;
	private bool playing;

	public void PlayForward()
	{
		playing = true;
		tweenFactor = 0;
		Apply(0);
	}

	protected void Update()
	{
		if (!playing) return;
		tweenFactor = Mathf.Clamp01(tweenFactor + Time.deltaTime / duration);
		Apply(tweenFactor);
		if (tweenFactor >= 1) playing = false;
	}

	protected abstract void Apply(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1, value = 1;
	protected override void Apply(float factor) { value = Mathf.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
	public Color from, to, value;
	protected override void Apply(float factor)
	{
		value = new Color(Mathf.Lerp(from.r, to.r, factor), Mathf.Lerp(from.g, to.g, factor), Mathf.Lerp(from.b, to.b, factor), Mathf.Lerp(from.a, to.a, factor));
	}
}
