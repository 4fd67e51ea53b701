/*
 * Builds the battle scene in one pass: the camera and music, with the boss theme when boss is
 * true, then the sound and timer objects, the wave display, three hero slots with their tips, bars
 * and faces, the monster's front spot and mover, the PK panel, pause, god dialog and win page, and
 * last Main Script with the scripts that run the fight. Other scripts find several of these
 * objects by name, such as "Time", "UI Script", "MonsPos01" and "inPos01" to "inPos03", so those
 * names must stay as they are. Fields are filled through Build.Add's name and value pairs, which
 * throw on a field that does not exist.
 */
using UnityEngine;
using static Build;

/// <summary>
/// The "Battle" and "BossBattle" scenes, loaded on top of the menu, and the heroes' and monsters'
/// prefabs.
/// </summary>
static class Battle
{
	public static void Scene(bool boss)
	{
		// The camera is made first so that Camera.main, read at the end for mouseclick's MainCA,
		// finds it through its MainCamera tag.
		Camera();
		Music("Battle Music", boss ? "Boss Theme" : "Battle Theme", "BackgroundMusic");
		GameObject effects = Obj("Sound", null);
		effects.tag = "Sound";
		Add<sound>(effects, "soundplay", new[] { Clip("Attack"), Clip("Skill") }, "staytime", 1);
		Add<GameTimer>(Obj("Time", null));
		Transform ui = Obj("UI Root", null).transform;
		NowWave wave = Add<NowWave>(Obj("Wave Show", ui), "WavePic", Sprite("Wave", ui, "", 3.5f, 2.9f), "StagePic", Sprite("Stage", ui, "", 2, 2.9f));

		// One shared point: every slot's ATKMove dashes its hero to the same spot at (1, -0.5), in
		// front of the monster's spot at x 2.5.
		Transform attackPoint = Obj("Attack Point", null, 1, -0.5f).transform;
		var slots = new Transform[3];
		var tips = new Transform[3];
		var bars = new UISlider[3];
		// Slot positions: the lead at (-1.5, -0.5), the two teammates behind it at x -3, above at
		// y 1.2 and below at y -2.2; each slot's attack tip sits 1 above it and its cooldown bar
		// 0.9 below.
		float[,] at = { { -1.5f, -0.5f }, { -3, 1.2f }, { -3, -2.2f } };
		for (int i = 0; i < 3; i++) {
			string n = "0" + (i + 1);
			// These names matter: testbutton seats heroes by "inPos0" plus the slot number, and
			// PlayerCard.BloodDown keeps the card in inPos01 at 0 blood.
			slots[i] = Obj("inPos" + n, null, at[i, 0], at[i, 1]).transform;
			Add<ATKMove>(slots[i].gameObject, "speed", 3f, "inXYZ", Obj("Note" + n, null).transform, "atXYZ", attackPoint);
			tips[i] = Sprite("Attack Tips" + n, ui, "Attack Tips", at[i, 0], at[i, 1] + 1).transform;
			bars[i] = Slider("CD Bar " + n, ui, at[i, 0], at[i, 1] - 0.9f);
			// Blood bars stack down the top left, 0.4 apart, at y 2.5, 2.1 and 1.7 for slots 0 to
			// 2, each face 0.2 above its bar.
			UISlider blood = Slider("Blood " + n, ui, -4.4f, 2.5f - 0.4f * i);
			Add<bloodslid>(blood.gameObject, "LeadPos", slots[i], "bloodSlider", blood);
			UISprite face = Sprite("People " + i, ui, "", -4.4f, 2.7f - 0.4f * i);
			Add<PeopleShow>(face.gameObject, "SetPeople", i, "SetOnesPic", face);
		}
		Transform front = Obj("MonsPos01", null, 2.5f, -0.5f).transform;
		// Monsters enter at MonsIn, x 6, and move brings them to MonsPos01, where PlayerCard looks
		// for its target.
		move mover = Add<move>(Obj("Monster Move", null), "speed", 10f, "inXYZ", Obj("MonsIn", null, 6, -0.5f).transform, "atXYZ", front, "isMonster", true);
		if (boss) {
			// Only the boss scene gets the big blood bar, tied to the front spot rather than to a
			// hero slot.
			UISlider bossBar = Slider("BossBlood", ui, 2.5f, 2.3f);
			Add<bloodslid>(bossBar.gameObject, "BigPos", front, "bloodSlider", bossBar, "ItsBos", true);
		}
		UISlider rage = Slider("Angry Bar", ui, -1.5f, -2.9f);
		// Rage is shown for the lead's slot only.
		Add<angry>(rage.gameObject, "LeadPos", slots[0], "angrySlider", rage);
		SkillClick skills = Add<SkillClick>(Obj("Skill Click", ui));
		skills.LeadSkiTip = SkillTip("Skill Tip 1", ui, skills, "LeadSkill", at[0, 0]);
		skills.Part01SkiTip = SkillTip("Skill Tip 2", ui, skills, "Part01Skill", at[1, 0]);
		skills.Part02SkiTip = SkillTip("Skill Tip 3", ui, skills, "Part02Skill", at[2, 0]);

		// PlayerCard looks up FightSystem and SkillShow under "UI Script", so both stay on this
		// one object.
		GameObject script = Obj("UI Script", ui);
		FightSystem fight = Add<FightSystem>(script);
		GameObject pk = Obj("PK", ui, 0, 0, false);
		fight.fightPic = pk.transform;
		Sprite("PKMonster", pk.transform, "", 2, 1);
		Sprite("PKPlayer", pk.transform, "", -2, 1);
		fight.StartPic = Button("PK Start", pk.transform, 0, 0, fight, "FightStart").transform;
		fight.StartPic.gameObject.SetActive(false);
		Button("PK Tap", pk.transform, 0, -1.5f, fight, "PlayerFight");
		fight.fightView = Obj("PK View", pk.transform, -2, 0).transform;
		fight.TimeSlide = Slider("PK Time Bar", pk.transform, 0, 2.5f);
		fight.TimeNum = Sprite("PK Time", pk.transform, "", 0, 2);
		fight.ReplyTip = new Transform[3];
		fight.ReplyPic = new Transform[3];
		for (int i = 0; i < 3; i++) {
			fight.ReplyTip[i] = Sprite("Reply Tip " + i, ui, "Reply Tip", at[i, 0], at[i, 1], false).transform;
			fight.ReplyPic[i] = Effect("Reply " + i);
		}
		Obj("touch", ui);
		Overlay(Add<SkillShow>(script), ui);
		SetClick pause = Add<SetClick>(script, "fightS", fight);
		pause.PauseButton = Button("Pause", ui, 4.4f, 2.9f, pause, "GamePauseClick");
		pause.PausePic = Obj("Pause Page", ui, 0, 0, false).transform;
		Button("Resume", pause.PausePic, 0, 0, pause, "PauseEverClick");

		GameObject dialog = Obj("God Dialog", ui, -1, 2.2f);
		// Names gives numbered lists, here "God Dialog_0" to "God Dialog_19", "God_0" to "God_4"
		// and "God Emotion_0" to "God Emotion_5".
		GOD god = Add<GOD>(dialog, "DPicname", Names("God Dialog_", 20), "GPicname", Names("God_", 5), "EPicname", Names("God Emotion_", 6));
		Sprite("Dialog", dialog.transform, "", 1, 0);
		Add<UISprite>(Button("God", dialog.transform, -1, 0, god, "ClickGod").gameObject);
		Sprite("Emotion", dialog.transform, "", -1, 0.5f);

		GameObject win = Obj("Win Page", ui, 0, 0, false);
		informationSet progress = Add<informationSet>(win);
		// The title scene's MainMenu, kept by DontDestroyOnLoad, takes the player back to the map.
		GameObject kept = GameObject.Find("Main Menu");
		MainMenu menu = kept ? kept.GetComponent<MainMenu>() : null;
		// Each win button calls its informationSet method first and then MainMenu.LoadMapLevel, in
		// that order; menu is null when no Main Menu object was kept.
		Button("Win Next", win.transform, 1, -1, progress, "WinLevel", menu, "LoadMapLevel");
		Button("Win Back", win.transform, -1, -1, progress, "WinBack", menu, "LoadMapLevel");

		GameObject main = Obj("Main Script", null);
		Add<mouseclick>(main, "ATKTip01", tips[0], "ATKTip02", tips[1], "ATKTip03", tips[2],
			"CDSlider01", bars[0], "CDSlider02", bars[1], "CDSlider03", bars[2], "MainCA", UnityEngine.Camera.main);
		Add<testbutton>(main, "Prefabs", Prefabs(), "Wave", wave, "MonsMove", mover, "WinPage", win.transform);
		Add<ClickShow>(main, "ClickShowUp", Effect("Click Show"));
	}

	static Transform SkillTip(string name, Transform ui, SkillClick skills, string method, float x)
	{
		// Skill tips sit in one row at y -2.9, each under its slot's x, and start hidden until
		// shown.
		Transform tip = Button(name, ui, x, -2.9f, skills, method).transform;
		tip.gameObject.SetActive(false);
		return tip;
	}

	/// <summary>SkillShow's overlay: two lines that slide and colour in, then all fades out.</summary>
	static void Overlay(SkillShow show, Transform ui)
	{
		GameObject all = Obj("Skill Overlay", ui);
		// The whole overlay fades from 1 to 0; its value starts at 0, so nothing shows before
		// SkillShow plays it.
		show.AllSkill = Add<TweenAlpha>(all, "from", 1f, "to", 0f, "value", 0f);
		show.SkillLine_L = Obj("Skill Line L", all.transform, -6, 0.5f).transform;
		// The left line slides in from x -6 above the middle and the right from x 6 below it, both
		// reaching x 0 in 0.5.
		show.SkillLine_LP = Add<TweenPosition>(show.SkillLine_L.gameObject, "from", new Vector3(-6, 0.5f, 0), "to", new Vector3(0, 0.5f, 0), "duration", 0.5f);
		show.SkillLine_LC = Add<TweenColor>(show.SkillLine_L.gameObject, "to", new Color(1, 1, 1));
		show.SkillLine_LA = Add<TweenAlpha>(show.SkillLine_L.gameObject, "to", 0f);
		show.SkillLine_R = Obj("Skill Line R", all.transform, 6, -0.5f).transform;
		show.SkillLine_RP = Add<TweenPosition>(show.SkillLine_R.gameObject, "from", new Vector3(6, -0.5f, 0), "to", new Vector3(0, -0.5f, 0), "duration", 0.5f);
		show.SkillLine_RC = Add<TweenColor>(show.SkillLine_R.gameObject, "to", new Color(1, 1, 1));
		show.SkillLine_RA = Add<TweenAlpha>(show.SkillLine_R.gameObject, "to", 0f);
		show.SkillPeople_A = Add<TweenAlpha>(Sprite("Skill People", all.transform, "Skill People").gameObject, "to", 0f);
		show.SkillWhite_A = Add<TweenAlpha>(Sprite("Skill White", all.transform, "Skill White").gameObject, "to", 0f);
	}

	/// <summary>The prefabs, by the names CharacterData and StageData give them.</summary>
	static Transform[] Prefabs()
	{
		// Heroes take type, attack, skill attack, blood and cooldown; monsters take type, defence,
		// blood, cooldown and the boss flag, and only Yeild is a boss.
		return new[] {
			Hero("Sonax", "Wizard", 4, 12, 60, 2.5f),
			Hero("Navic", "Knight", 5, 10, 90, 3f),
			Hero("Patriss", "Swordsman", 6, 14, 70, 2f),
			Monster("Dancal", "Normal", 1, 14, 3f, false),
			Monster("Narball", "Poison", 2, 16, 3.5f, false),
			Monster("Cora", "Normal", 3, 20, 3f, false),
			Monster("Yeild", "Normal", 3, 40, 3f, true),
		};
	}

	static Transform Hero(string name, string type, int attack, int skill, int blood, float cooldown)
	{
		GameObject g = Obj(name, null);
		g.tag = "PlayModel";
		Add<BoxCollider>(g, "size", new Vector3(1.2f, 1.6f, 1));
		Add<UISprite>(g, "spriteName", "Card_" + name);
		// MyStory holds attack, skill attack and full blood, so Sonax gets { 4, 12, 60 } and
		// starts at 60 blood.
		Add<PlayerCard>(g, "PlayerName", name, "PlayerType", type, "PlayerNow", "Standby", "PlayerBlood", blood,
			"MyStory", new[] { attack, skill, blood }, "CDtimer", cooldown);
		return Engine.Asset(g.transform);
	}

	static Transform Monster(string name, string type, int defence, int blood, float cooldown, bool boss)
	{
		GameObject g = Obj(name, null);
		Add<UISprite>(g, "spriteName", "Monster_" + name);
		Add<TweenAlpha>(g, "from", 1f, "to", 0f);
		// Monsters keep their blood at index 2, the same place as heroes, with zeros for the two
		// attack entries.
		Add<MonsterCard>(g, "MonsterName", name, "MonsterType", type, "MonsterDEF", defence, "MonsterBlood", blood,
			"MyStory", new[] { 0, 0, blood }, "CDtimer", cooldown, "AniATKTimer", 0.5f, "PKPic", "PK_" + name, "Boss", boss,
			"MonsterAni", Add<Animator>(g), "SKillAni", new[] { Effect(name + " Attack") },
			"MonsterATK", new[] { Effect("Hit 1"), Effect("Hit 2"), Effect("Hit 3") });
		return Engine.Asset(g.transform);
	}

	static Transform Effect(string name)
	{
		return Engine.Asset(Sprite(name, null, name).transform);
	}
}
