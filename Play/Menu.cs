/*
 * Builds the two scenes outside battle. Title makes MainMenu on an object named "Main Menu", which
 * the battle's win page looks for later; the story, whose logo and start button stay hidden until
 * the Title button runs StartSceneStory; and setpage with its three page buttons, a set page
 * holding the intro movie and help, and four choice buttons. Scene makes the menu: five tabs as
 * one toggle group, panels registered into GUIControler's fields by name, the level map with its
 * buttons and drag area, the ready page, the team and sole grids, summon, the mute toggles and the
 * information panel.
 */
using UnityEngine;
using static Build;

/// <summary>
/// The title scene and the menu scene, as the Unity project holds them.
/// </summary>
static class Menu
{
	/// <summary>First scene: the title, its story, the intro movie and setpage's four pages.</summary>
	public static void Title()
	{
		Camera();
		Music("Title Music", "Title Theme", "BackgroundMusic");
		MainMenu menu = Add<MainMenu>(Obj("Main Menu", null));
		Add<Memo>(Obj("Memo", null));
		Transform ui = Obj("UI Root", null).transform;
		informationSet story = Add<informationSet>(Obj("Story", ui));
		story.StartLogo = Sprite("Start Logo", ui, "Start Logo", 0, 1, false).transform;
		story.StartButton = Button("Start Button", ui, 0, -0.5f, menu, "LoadMapLevel").transform;
		story.StartButton.gameObject.SetActive(false);
		Button("Title", ui, 0, 2.5f, story, "StartSceneStory");

		setpage pages = Add<setpage>(Obj("Pages", ui));
		// The three page buttons and the set page share one spot at (0, -2).
		pages.MapPage = Button("Go Map", ui, 0, -2, menu, "LoadMapLevel").transform;
		pages.BornPage = Button("Go Summon", ui, 0, -2, menu, "LoadSummonLevel").transform;
		pages.TeamPage = Button("Go Team", ui, 0, -2, menu, "LoadTeamLevel").transform;
		pages.setPage = Obj("Set Page", ui, 0, -2).transform;
		// Tap makes a button whose click calls the named method on its own new script, here Play
		// with the movie's path.
		Tap<PlayFullScreenMovie>("Intro Movie", pages.setPage, -1, 0, "Play", "path", "Intro.mp4");
		GameObject touchCard = Sprite("Touch Card", ui, "Touch Card", 0, 0).gameObject;
		GameObject help = Obj("Help Page", ui, 0, 0, false);
		// Help and Help OK each have their own switch script over the same help page and touch
		// card; only OK's is marked ifIsOK.
		Tap<GameObjectSwitchActiveButton>("Help", pages.setPage, 1, 0, "Click", "activeGameObject", help, "TouchCard", touchCard);
		Tap<GameObjectSwitchActiveButton>("Help OK", help.transform, 0, -1, "Click", "activeGameObject", help, "TouchCard", touchCard, "ifIsOK", true);
		string[] choices = { "MapChoice", "BornChoice", "TeamChoice", "SetChoice" };
		// Choice buttons run along y -3 at x -3, -1, 1 and 3, each calling the setpage method of
		// its own name.
		for (int i = 0; i < choices.Length; i++) Button(choices[i], ui, -3 + 2 * i, -3, pages, choices[i]);
	}

	/// <summary>The menu: GUIControler, its eight panels and their scripts. MainMenu's three
	/// loads all land here; GUIControler opens World.</summary>
	public static void Scene()
	{
		Camera();
		// The menu music is kept so the map panel can take its clip as normalClip.
		AudioSource music = Music("Menu Music", "Menu Theme", "BackgroundMusic");
		Music("Button Sound", "Click", "Sound");
		Transform ui = Obj("Menu Root", null).transform;
		GUIControler gui = Add<GUIControler>(Obj("GUI Controler", ui));
		string[] tabs = { "World", "Map", "Team", "Summon", "Set" };
		for (int i = 0; i < tabs.Length; i++) {
			string panel = tabs[i];
			// Tabs run from x -2.8 to 3.6 in steps of 1.6; each calls Active plus its name, and
			// its toggle, in group 1 with the others, goes into GUIControler's field gui plus name
			// plus Toggle, for example guiMapToggle.
			UIButton tab = Button(panel + " Tab", ui, -2.8f + 1.6f * i, 2.9f, gui, "Active" + panel);
			Set(gui, "gui" + panel + "Toggle", Add<UIToggle>(tab.gameObject, "group", 1));
		}
		Button("Back", ui, -4.4f, 2.9f, gui, "ActiveBack");

		GameObject world = Panel(gui, "World", ui, true);
		Sprite("World Art", world.transform, "World");
		Tap<ShowGUIInformation>("Show Information", world.transform, 3, -2, "Show");

		// The ready page is made before the map so each level button can take it as readyPage.
		GameObject ready = Panel(gui, "ReadyBattle", ui, false);
		GameObject map = Panel(gui, "Map", ui, false);
		Add<GUIMap>(map, "normalClip", music.clip, "mapClip", Clip("Map Theme"));
		GameObject levelMap = Obj("Level Map", map.transform);
		ShowLevelMap slide = Add<ShowLevelMap>(levelMap, "isShow", true, "hidePosition", new Vector3(0, -6, 0), "showPosition", Vector3.zero);
		var arts = new GameObject[4];
		for (int i = 0; i < arts.Length; i++) arts[i] = Sprite("Map Art " + i, levelMap.transform, "Levels Map_0" + i).gameObject;
		// One button per level: level k sits at x -4 + 1.6k and 0.5 higher on odd k, so level 1 is
		// at (-2.4, 0.5) and level 2 at (-0.8, 0).
		var levels = new UIButton[PlayerPrefsReader.AllLevel];
		for (int k = 1; k <= levels.Length; k++) {
			LevelButton level = Tap<LevelButton>("Level " + k, levelMap.transform, -4 + 1.6f * k, 0.5f * (k % 2), "SetStartLevel",
				"openFinishedLevel", k, "goLevel", k, "showLevelMap", slide, "readyPage", ready);
			levels[k - 1] = level.GetComponent<UIButton>();
			Add<ButtonSpriteSwitch>(level.gameObject, "button", levels[k - 1], "finishedLevel", k,
				"finishedLevelNormalSpriteName", "Level Clear", "finishedLevelHoverSpriteName", "Level Clear_Hover",
				"finishedLevelPressedSpriteName", "Level Clear_Pressed", "finishedLevelDisabledSpriteName", "Level Clear_Disabled",
				"unfinishedLevelNormalSpriteName", "Level", "unfinishedLevelHoverSpriteName", "Level_Hover",
				"unfinishedLevelPressedSpriteName", "Level_Pressed", "unfinishedLevelDisabledSpriteName", "Level_Disabled");
			// Each level also gets an icon named by its number: level 3 shows "Levels Icon_03" or,
			// once finished, "Levels Icon_03_Clear".
			Add<SpriteSwitch>(level.gameObject, "sprite", Sprite("Level " + k + " Icon", level.transform, ""), "finishedLevel", k,
				"unfinishLevelSpriteName", "Levels Icon_0" + k, "finishLevelSpriteName", "Levels Icon_0" + k + "_Clear");
		}
		Add<LevelMapSwitch>(levelMap, "levelMaps", arts, "levelButton", levels);
		GameObject area = Obj("Drag Area", map.transform);
		// Both drag scripts share one UIEventTrigger, since Add reuses a component already there,
		// so one press starts both and one release ends both; one moves the map's transform within
		// x -3 to 3 and y -1 to 1, the other the material offset within 0 to 1.
		Trigger(area, Add<DragLevelMapByTransformPosition>(area, "levelMapTransform", levelMap.transform, "levelMapMinX", -3f, "levelMapMaxX", 3f,
			"levelMapMinY", -1f, "levelMapMaxY", 1f, "multiplierX", 0.01f, "multiplierY", 0.01f), "startDrag", "endDrag");
		Trigger(area, Add<DragLevelMapByMaterialOffset>(area, "levelMapMatrial", new Material { name = "Levels Map" },
			"levelMapMinX", 0f, "levelMapMaxX", 1f, "levelMapMinY", 0f, "levelMapMaxY", 1f, "multiplierX", 0.001f, "multiplierY", 0.001f), "startDrag", "endDrag");
		// Next Level calls its own Click first and then ShowLevelMap.SwitchShow.
		Tap<NextLevelButton>("Next Level", map.transform, 3.5f, -2.5f, "Click").GetComponent<UIButton>().onClick.Add(new EventDelegate(slide, "SwitchShow"));

		Add<LevelLabelSwitch>(ready, "sprite", Sprite("Level Label", ready.transform, "", 0, 2), "spriteName", Names("Levels Label_0", 6));
		Add<ReadyBattleTeamSprite>(ready, "teamSprites", Sprites("Ready Team ", ready.transform, 3, 0));
		UIButton start = Button("Start Battle", ready.transform, 0, -2);
		// ReadyBattle is added before LoadGoLevel.OnClick, so the team is stored in NoteCode,
		// where testbutton reads it, before the load's handler runs.
		start.onClick.Add(new EventDelegate(Add<informationSet>(start.gameObject), "ReadyBattle"));
		start.onClick.Add(new EventDelegate(Add<LoadGoLevel>(start.gameObject), "OnClick"));
		Button("Ready Back", ready.transform, -3, -2, gui, "ActiveBack", slide, "SwitchShow");

		GameObject team = Panel(gui, "Team", ui, false);
		// GUITeam is added bare first so the grid buttons can target it; the second Add finds the
		// same component and only sets its fields, and GUISole below works the same way.
		GUITeam guiTeam = Add<GUITeam>(team);
		Add<GUITeam>(team, "teammateButtons", Teammates(team.transform, guiTeam, "OnTeammateButton{0}Click"),
			"characterButtons", Roster(team.transform, guiTeam), "startSoleButton", Button("Start Sole", team.transform, 3.5f, 1.6f, guiTeam, "OnStartSoleButtonClick"));
		Tap<GUITeamOffsetChange>("Page Up", team.transform, -4.2f, -0.5f, "Click", "mult", -1);
		Tap<GUITeamOffsetChange>("Page Down", team.transform, 4.2f, -0.5f, "Click", "mult", 1);

		GameObject sole = Panel(gui, "Sole", ui, false);
		GUISole guiSole = Add<GUISole>(sole);
		// Sole's teammate buttons get no click handler, since Teammates adds one only with a
		// target; its ten select marks fill two rows of five below the grid.
		Add<GUISole>(sole, "teammateButtons", Teammates(sole.transform, null, null), "characterButtons", Roster(sole.transform, guiSole),
			"soleSelects", Sprites("Sole Select ", sole.transform, 10, -2.2f), "soleButton", Button("Sole Confirm", sole.transform, 3.5f, 1.6f, guiSole, "OnSoleButtonClick"),
			"soleSelectSpriteName", "Sole_Select", "soleNotSelectSpriteName", "Sole_NotSelect", "soleCantSelectSpriteName", "Sole_CantSelect");

		GameObject summon = Panel(gui, "Summon", ui, false);
		Tap<PoorSummon>("Poor Summon", summon.transform, -2, 0, "Summon");
		Tap<SpecialSummon>("Special Summon", summon.transform, 2, 0, "Summon");

		GameObject set = Panel(gui, "Set", ui, false);
		Mute<MuteMusic>("Mute Music", set.transform, 1);
		Mute<MuteSound>("Mute Sound", set.transform, -1);

		GameObject information = Panel(gui, "Information", ui, false);
		Add<GUIInformation>(information, "dataSprite", Sprite("Data", information.transform, "", -2, 0),
			"informationSprite", Sprite("Information Page", information.transform, "", 2, 0));
		GameObject card = Obj("Card", information.transform, 0, -2);
		Add<CharacterInformation>(card, "dataSprite", Sprite("Card Data", card.transform, "", -1, 0),
			"informationSprite", Sprite("Card Information", card.transform, "", 1, 0));
	}

	static GameObject Panel(GUIControler gui, string name, Transform ui, bool active)
	{
		GameObject panel = Obj(name, ui, 0, 0, active);
		// Set fills GUIControler's field gui plus the panel's name, for example guiReadyBattle,
		// and throws when there is no such field.
		Set(gui, "gui" + name, panel);
		return panel;
	}

	static UISprite[] Sprites(string prefix, Transform parent, int count, float y)
	{
		var sprites = new UISprite[count];
		// Five to a row, 1.5 apart from x -3, with rows 1.5 apart going down: cell 7 sits at x 0,
		// one row below y.
		for (int i = 0; i < count; i++) sprites[i] = Sprite(prefix + i, parent, "", -3 + 1.5f * (i % 5), y - 1.5f * (i / 5));
		return sprites;
	}

	static UIButton[] Teammates(Transform panel, MonoBehaviour target, string method)
	{
		var buttons = new UIButton[3];
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i] = Button("Teammate " + i, panel, -2 + 2 * i, 1.6f);
			// method is a format string, so "OnTeammateButton{0}Click" becomes
			// OnTeammateButton0Click to OnTeammateButton2Click.
			if (target) buttons[i].onClick.Add(new EventDelegate(target, string.Format(method, i)));
		}
		return buttons;
	}

	/// <summary>The roster grid: each cell tells a tap from a hold through CharacterBoxButton or
	/// CharacterSoleButton.</summary>
	static UIButton[] Roster(Transform panel, MonoBehaviour screen)
	{
		// Both grids have GUITeam.rawLength cells; the screen's type picks the cell script, and
		// each cell's press and release go to its OnButtonPress and OnButtonRelease.
		var buttons = new UIButton[GUITeam.rawLength];
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i] = Button("Character " + i, panel, -3 + 1.5f * (i % 5), 0.3f - 1.5f * (i / 5));
			MonoBehaviour cell = screen is GUITeam
				? Add<CharacterBoxButton>(buttons[i].gameObject, "buttonIndex", i, "guiTeam", screen)
				: Add<CharacterSoleButton>(buttons[i].gameObject, "buttonIndex", i, "guiSole", screen);
			Trigger(buttons[i].gameObject, cell, "OnButtonPress", "OnButtonRelease");
		}
		return buttons;
	}

	static void Mute<T>(string name, Transform panel, float y) where T : MonoBehaviour, new()
	{
		GameObject g = Obj(name, panel, 0, y);
		UIToggle toggle = Add<UIToggle>(g);
		toggle.onChange.Add(new EventDelegate(Add<T>(g, "toggle", toggle), "Set"));
	}
}
