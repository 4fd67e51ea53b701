/*
 * Runs the game from typed commands. Main starts the host, then hands each input line to Host.Run
 * until quit or the end of input, echoing lines when input is redirected so a transcript shows
 * each command beside its output. Host.Start maps scene names to Menu's and Battle's builders and
 * loads Title. Run turns a line into a click, press, input change or message on Engine's objects
 * and then advances frames, while Show prints the active objects as an indented tree with what
 * their widgets hold.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does the host's part, as Unity would. It registers the scenes, loads the first,
/// runs the frames and takes the player's touches as typed commands, one a line.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			if (!Host.Run(line)) break;
		}
	}
}

public static class Host
{
	public const string Usage = "commands: tap NAME | press NAME | release NAME | click X Y | drag DX DY [touch] | send NAME METHOD | wait SECONDS | show [NAME] | quit";

	/// <summary>Registers the scenes by name, as the build settings list them, and loads the first.</summary>
	public static void Start()
	{
		Engine.scenes["Title"] = Menu.Title;
		// The three menu names all build the same scene; the two battle names differ only in the
		// boss flag.
		Engine.scenes["MapLevel"] = Engine.scenes["SummonLevel"] = Engine.scenes["TeamLevel"] = Menu.Scene;
		Engine.scenes["Battle"] = () => Battle.Scene(false);
		Engine.scenes["BossBattle"] = () => Battle.Scene(true);
		Engine.Load("Title", false);
		Engine.Frame();
	}

	/// <summary>Runs one command; input commands are followed by a frame. False on quit.</summary>
	public static bool Run(string line)
	{
		// Runs of spaces are dropped and the name is rejoined with single spaces, so "tap  Start
		// Button" still finds Start Button.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # do nothing and run no frame.
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		string name = string.Join(" ", words, 1, words.Length - 1);
		GameObject target;
		switch (words[0]) {
			case "tap":
				if ((target = Find(name)) == null) return true;
				// A button is tried before a toggle, so a menu tab, which has both, gets only the
				// button's click.
				if (target.GetComponent<UIButton>() != null) target.GetComponent<UIButton>().OnClick();
				else if (target.GetComponent<UIToggle>() != null) target.GetComponent<UIToggle>().OnClick();
				else Console.WriteLine(name + " is not a button");
				break;
			case "press":
			case "release":
				if ((target = Find(name)) == null) return true;
				UIEventTrigger trigger = target.GetComponent<UIEventTrigger>();
				if (trigger != null) trigger.OnPress(words[0] == "press");
				else Console.WriteLine(name + " takes no press");
				break;
			case "click":
				Input.mousePosition = new Vector3(Number(words, 1), Number(words, 2), 0);
				Input.mouseButtonDown = true;
				break;
			case "drag":
				var delta = new Vector2(Number(words, 1), Number(words, 2));
				if (words.Length > 3 && words[3] == "touch") Input.touches.Add(new Touch { deltaPosition = delta });
				else Input.mouseDelta = delta;
				break;
			case "send":
				// For send, the last word is the method and the words between are the object's
				// name: "send Main Script NextMonster" calls NextMonster on Main Script. Fewer
				// than three words are ignored.
				if (words.Length < 3 || (target = Find(string.Join(" ", words, 1, words.Length - 2))) == null) return true;
				target.SendMessage(words[words.Length - 1]);
				break;
			case "wait":
				// Seconds become whole frames by rounding against Engine.frameStep, and a missing
				// or non-positive time runs none; wait, show and unknown commands return before
				// the frame that follows the switch.
				for (int frames = (int)Math.Round(Number(words, 1) / Engine.frameStep); frames > 0; frames--) Engine.Frame();
				return true;
			case "show":
				Console.Write(Show(name));
				return true;
			case "quit":
				return false;
			default:
				Console.WriteLine(Usage);
				return true;
		}
		// A scene loaded at the end of the frame starts its scripts on the next one.
		if (Engine.Frame()) Engine.Frame();
		return true;
	}

	static float Number(string[] words, int index)
	{
		// Numbers parse with the invariant culture, so 1.5 is written with a dot; a missing or
		// unreadable number counts as 0.
		return words.Length > index && float.TryParse(words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) Console.WriteLine("no active object named '" + name + "'");
		return g;
	}

	/// <summary>The stand-in renderer: the active objects as a tree, with what their widgets
	/// show. Copies of one prefab under one parent print once, with their count.</summary>
	public static string Show(string name)
	{
		var text = new StringBuilder();
		var roots = new List<Transform>();
		// With a name, only that object's subtree prints, and nothing when it is not found;
		// without one, every parentless active object is a root.
		if (name.Length > 0) {
			GameObject g = GameObject.Find(name);
			if (g) roots.Add(g.transform);
		} else {
			Engine.objects.ForEach(g => { if (g.transform.parent == null && g.activeInHierarchy) roots.Add(g.transform); });
		}
		Tree(roots, 0, text);
		return text.ToString();
	}

	static void Tree(List<Transform> items, int depth, StringBuilder text)
	{
		var counts = new Dictionary<string, int>();
		// Siblings are counted by name first so copies can be merged: three "Hit 1(Clone)" under
		// one parent print once as "Hit 1(Clone) x3", then the count drops to 0 so the other two
		// are skipped and only the first copy's children show. Duplicates without (Clone) print
		// one by one.
		foreach (Transform t in items) counts[t.name] = counts.TryGetValue(t.name, out int n) ? n + 1 : 1;
		foreach (Transform t in items) {
			if (!t.gameObject.activeSelf || counts[t.name] == 0) continue;
			bool copies = t.name.EndsWith("(Clone)") && counts[t.name] > 1;
			text.Append(' ', depth * 2).Append(t.name).Append(copies ? " x" + counts[t.name] : "").AppendLine(Describe(t.gameObject));
			if (copies) counts[t.name] = 0;
			var children = new List<Transform>();
			for (int i = 0; i < t.childCount; i++) children.Add(t.GetChild(i));
			Tree(children, depth + 1, text);
		}
	}

	static string Describe(GameObject g)
	{
		var parts = new List<string>();
		// The position, in world space, is shown only when the local x or y is not 0.
		if (g.transform.localPosition.x != 0 || g.transform.localPosition.y != 0) parts.Add("at " + g.transform.position);
		foreach (Component c in g.GetComponents(typeof(Component))) {
			switch (c) {
				case UISprite s: parts.Add(s.enabled ? "sprite " + s.spriteName : "sprite hidden"); break;
				case UIButton b: parts.Add(b.isEnabled ? "button " + b.normalSprite : "button " + b.disabledSprite + " disabled"); break;
				case UIToggle t: parts.Add(t.value ? "toggle on" : "toggle off"); break;
				case UISlider s: parts.Add("slider " + s.value.ToString("0.00", CultureInfo.InvariantCulture)); break;
				// Alpha is printed only when it is not 1.
				case TweenAlpha a: if (a.value != 1) parts.Add("alpha " + a.value.ToString("0.00", CultureInfo.InvariantCulture)); break;
				case AudioSource a:
					parts.Add("audio " + (a.clip ? a.clip.name : "-") + (a.mute ? " muted" : "") + (a.lastOneShot ? ", played " + a.lastOneShot.name : ""));
					break;
				case Animator a:
					var on = new List<string>();
					foreach (var p in a.bools) if (p.Value) on.Add(p.Key);
					parts.Add("animator speed " + a.speed + (on.Count > 0 ? " " + string.Join(" ", on) : ""));
					break;
				case BoxCollider _:
					// A collider prints the object's screen point, rounded, which can be typed
					// back as click X Y; without a main camera the world position is used.
					Vector3 p2 = UnityEngine.Camera.main ? UnityEngine.Camera.main.WorldToScreenPoint(g.transform.position) : g.transform.position;
					parts.Add("click " + Math.Round(p2.x) + " " + Math.Round(p2.y));
					break;
			}
		}
		return parts.Count > 0 ? ": " + string.Join(", ", parts) : "";
	}
}
