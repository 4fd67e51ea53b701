using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh, as a new run would: every static of the game, the
/// stand-ins and the start program back to its first value, then the title scene. The test then
/// types the player's commands.
/// </summary>
public abstract class Play
{
	static Dictionary<FieldInfo, object> firstValues;

	protected Play()
	{
		if (firstValues == null) {
			firstValues = new Dictionary<FieldInfo, object>();
			foreach (Assembly a in new[] { typeof(GUIControler).Assembly, typeof(Engine).Assembly, typeof(Host).Assembly }) {
				foreach (Type t in a.GetTypes()) {
					if (t.IsGenericTypeDefinition) continue;
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (!f.IsLiteral && !f.IsInitOnly) firstValues[f] = f.GetValue(null);
					}
				}
			}
		}
		foreach (var first in firstValues) {
			// Collections start empty: a new one replaces whatever the last test filled.
			bool collection = first.Value is ICollection && !(first.Value is Array);
			first.Key.SetValue(null, collection ? Activator.CreateInstance(first.Value.GetType()) : first.Value);
		}
		Host.Start();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

	protected static bool Shown(string name) { return Find(name) != null; }

	/// <summary>Runs frames until the condition holds; fails after the given game seconds.</summary>
	protected static void Until(Func<bool> condition, float seconds = 20)
	{
		for (float t = 0; !condition(); t += Engine.frameStep) {
			Assert.True(t < seconds, "condition not met in " + seconds + " s");
			Engine.Frame();
		}
	}

	/// <summary>The menu, from the title's start button.</summary>
	protected static void Menu() { Do("tap Title", "tap Start Button"); }

	/// <summary>A battle of the given level, started from the ready page.</summary>
	protected static void Battle(int level)
	{
		Menu();
		Do("tap Map Tab", "tap Next Level");
		PlayerPrefsReader.goLevel = level;
		Do("tap Start Battle");
	}

	protected static MonsterCard Front()
	{
		return Find("MonsPos01").GetComponentInChildren(typeof(MonsterCard)) as MonsterCard;
	}

	protected static PlayerCard Card(int slot)
	{
		return Find("inPos0" + slot).GetComponentInChildren(typeof(PlayerCard)) as PlayerCard;
	}
}

public abstract class BattlePlay : Play
{
	/// <summary>Kills each monster as it reaches the front, through its own BloodDown, until the
	/// win page shows.</summary>
	protected static void KillAll()
	{
		while (true) {
			Until(() => Front() != null || Shown("Win Page"));
			if (Shown("Win Page")) return;
			MonsterCard m = Front();
			m.StartCoroutine(m.BloodDown(m.MonsterBlood));
			Until(() => !m);
		}
	}
}
