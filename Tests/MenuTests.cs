/*
 * Menu and save tests. MenuTests starts at the title, reaches the menu through Menu, and drives
 * taps, presses, drags and waits through Do. It then reads panels, toggles, sprites and the static
 * PlayerPrefsReader fields. Roster saves a roster of the given ids at level 1, Ids reads the saved
 * ids back, and Mark gives each listed cell a quick press and release. SavedProgressTests calls
 * PlayerPrefsReader and informationSet directly, with no menu, to check how the roster, the
 * settings flags and level progress are stored and read.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	static idAndLevel[] Roster(params int[] ids) { return ids.Select(id => new idAndLevel(id, 1)).ToArray(); }

	static int[] Ids() { return PlayerPrefsReader.idAndLevels.Select(c => c.id).ToArray(); }

	static void Mark(params int[] cells)
	{
		foreach (int i in cells) Do("press Character " + i, "release Character " + i);
	}

	[Fact]
	public void PanelsShowOneAtATimeWithTheirTogglesAndBackFollowsTheHistory()
	{
		// World opens first. Back walks the panel history in reverse, from Team to Map to World,
		// and each tab toggle follows its panel.
		Menu();
		Assert.True(Shown("World"));
		Do("tap Map Tab", "tap Team Tab");
		Assert.True(Shown("Team"));
		Assert.False(Shown("Map") || Shown("World"));
		Assert.True(Get<UIToggle>("Team Tab").value);
		Assert.False(Get<UIToggle>("Map Tab").value);
		Do("tap Back");
		Assert.True(Shown("Map") && Get<UIToggle>("Map Tab").value);
		Assert.False(Shown("Team"));
		Do("tap Back", "tap Back");
		Assert.True(Shown("World"));
		Assert.False(Shown("Map"));
	}

	[Fact]
	public void SummonFromWorldLeavesOnlySummon()
	{
		Menu();
		Do("tap Summon Tab");
		Assert.True(Shown("Summon"));
		Assert.False(Shown("World"));
	}

	[Fact]
	public void TeamSlotTakesThePickDropsItWhenNothingIsPickedAndRefusesASecondOfTheSameId()
	{
		// Cells 1 and 3 both carry id 2. The slot stays at -1 when tapped with nothing marked or
		// with cell 3 marked, and takes index 2 when cell 2 is marked.
		PlayerPrefsReader.idAndLevels = Roster(1, 2, 3, 2);
		Menu();
		Do("tap Team Tab", "tap Teammate 2");
		Assert.Equal(-1, PlayerPrefsReader.teammate2Index);
		Mark(3);
		Do("tap Teammate 2");
		Assert.Equal(-1, PlayerPrefsReader.teammate2Index);
		Mark(2);
		Do("tap Teammate 2");
		Assert.Equal(2, PlayerPrefsReader.teammate2Index);
		Assert.Equal("Team Roles_Patriss", Get<UIButton>("Teammate 2").normalSprite);
		Assert.Equal("Roles Frame_Swordsman_02", Get<UIButton>("Character 2").normalSprite);
		Assert.Equal("Roles Frame_Knight_01", Get<UIButton>("Character 3").normalSprite);
	}

	[Fact]
	public void PagingMovesTheRosterGridByARowLengthWithinItsBounds()
	{
		Menu();
		// Each Page Down moves the grid by one row of 10 cells. The offset stops at 40 after six
		// taps and returns to 0 after five Page Ups, and with three heroes the second page starts
		// with an empty frame.
		Do("tap Team Tab", "tap Page Down");
		Assert.Equal(10, GUITeam.offset);
		Assert.Equal("Roles Frame", Get<UIButton>("Character 0").normalSprite);
		for (int i = 0; i < 5; i++) Do("tap Page Down");
		Assert.Equal(40, GUITeam.offset);
		for (int i = 0; i < 5; i++) Do("tap Page Up");
		Assert.Equal(0, GUITeam.offset);
	}

	[Fact]
	public void HoldingARosterCharacterOpensItsInformationAndPicksNothing()
	{
		Menu();
		// Holding a cell for 0.2 s opens its Information and marks nothing, so the slot stays
		// empty. A quick press and release followed by a short press marks cell 0, and the slot
		// then takes index 0.
		Do("tap Team Tab", "press Character 1", "wait 0.2", "release Character 1");
		Assert.True(Shown("Information"));
		Assert.False(Shown("Information Page"));
		Assert.Equal("Roles Information Page_Knight_01", Get<UISprite>("Data").spriteName);
		Assert.Equal("Roles Information Page_Knight_02", Get<UISprite>("Card Information").spriteName);
		Do("tap Back");
		Assert.True(Shown("Team"));
		Do("tap Teammate 0");
		Assert.Equal(-1, PlayerPrefsReader.teammate0Index);
		Do("press Character 0", "release Character 0", "press Character 0", "wait 0.05", "release Character 0", "tap Teammate 0");
		Assert.Equal(0, PlayerPrefsReader.teammate0Index);
	}

	[Fact]
	public void ShowInformationButtonOpensInformation()
	{
		Menu();
		Do("tap Show Information");
		Assert.True(Shown("Information"));
		Assert.False(Shown("World"));
	}

	[Fact]
	public void DismissalRemovesMarkedCharactersNeverTeamMembersAndGoesBack()
	{
		// The roster is 1,2,3,1,2. A long press on cell 2 only opens Information. Cell 0 is a team
		// member and shows Sole_CantSelect, and cell 4, pressed twice, ends unmarked. Confirming
		// therefore removes only cell 3, leaving 1,2,3,2.
		PlayerPrefsReader.idAndLevels = Roster(1, 2, 3, 1, 2);
		Menu();
		Do("tap Team Tab", "tap Start Sole");
		Do("press Character 2", "wait 0.2", "release Character 2");
		Assert.True(Shown("Information"));
		Do("tap Back");
		Mark(3, 0);
		Do("press Character 4", "release Character 4", "press Character 4", "wait 0.05", "release Character 4");
		Assert.Equal("Sole_Select", Get<UISprite>("Sole Select 3").spriteName);
		Assert.Equal("Sole_CantSelect", Get<UISprite>("Sole Select 0").spriteName);
		Assert.Equal("Sole_NotSelect", Get<UISprite>("Sole Select 4").spriteName);
		Do("tap Sole Confirm");
		Assert.True(Shown("Team"));
		Assert.Equal(new[] { 1, 2, 3, 2 }, Ids());
	}

	[Fact]
	public void DismissalShiftsTeamIndexesPastTheRemovedCharacters()
	{
		// Removing cells 1 and 2 shifts each later index down by two: teammate 1 moves from 3 to
		// 1, teammate 2 from 4 to 2, and the ids become 1,1,2.
		PlayerPrefsReader.idAndLevels = Roster(1, 2, 3, 1, 2);
		PlayerPrefsReader.teammate1Index = 3;
		PlayerPrefsReader.teammate2Index = 4;
		Menu();
		Do("tap Team Tab", "tap Start Sole");
		Mark(1, 2);
		Do("tap Sole Confirm");
		Assert.Equal(new[] { 1, 1, 2 }, Ids());
		Assert.Equal(new[] { 0, 1, 2 }, new[] { PlayerPrefsReader.teammate0Index, PlayerPrefsReader.teammate1Index, PlayerPrefsReader.teammate2Index });
	}

	[Fact]
	public void BothSummonsAddARandomCharacterAndShowIt()
	{
		Menu();
		// Each summon appends one character to the three-hero roster and shows that character's
		// data sprite.
		Do("tap Summon Tab", "tap Poor Summon");
		Assert.Equal(4, Ids().Length);
		Assert.True(Shown("Information"));
		Assert.Equal(CharacterData.dataList[Ids()[3]].dataSpriteName, Get<UISprite>("Data").spriteName);
		Do("tap Summon Tab", "tap Special Summon");
		Assert.Equal(5, Ids().Length);
		Assert.InRange(Ids()[4], 1, 3);
		Assert.Equal(CharacterData.dataList[Ids()[4]].dataSpriteName, Get<UISprite>("Data").spriteName);
	}

	[Fact]
	public void MapOpensLevelsUpToProgressAndAnOpenLevelSlidesTheMapToTheReadyPage()
	{
		// With memories at 2, levels 1 and 2 are open and clear, and level 3 is locked. Tapping
		// level 3, or calling its SetStartLevel directly, keeps goLevel at 1.
		Memo.memories = 2;
		Menu();
		Do("tap Map Tab");
		Assert.True(Get<UIButton>("Level 2").isEnabled);
		Assert.False(Get<UIButton>("Level 3").isEnabled);
		Assert.True(Shown("Map Art 2") && !Shown("Map Art 0"));
		Assert.Equal("Level Clear", Get<UIButton>("Level 2").normalSprite);
		Assert.Equal("Level", Get<UIButton>("Level 3").normalSprite);
		Assert.Equal("Levels Icon_02_Clear", Get<UISprite>("Level 2 Icon").spriteName);
		Do("tap Level 3");
		Get<LevelButton>("Level 3").SetStartLevel();
		Assert.Equal(1, PlayerPrefsReader.goLevel);
		Do("tap Level 2");
		Assert.Equal(2, PlayerPrefsReader.goLevel);
		// Tapping an open level slides the map: shortly after it sits between -1 and -0.1, and
		// after 1.1 s it rests at -6 with the ready page shown. Ready Back later slides the map
		// home to zero.
		Assert.InRange(Find("Level Map").transform.localPosition.y, -1f, -0.1f);
		Assert.False(Shown("ReadyBattle"));
		Do("wait 1.1");
		Assert.Equal(-6f, Find("Level Map").transform.localPosition.y);
		Assert.True(Shown("ReadyBattle") && Shown("Map"));
		Assert.Equal("Levels Label_02", Get<UISprite>("Level Label").spriteName);
		Assert.Equal("Team Roles_Sonax(Leader)", Get<UISprite>("Ready Team 0").spriteName);
		Do("tap Ready Back", "tap Next Level");
		Assert.Equal(3, PlayerPrefsReader.goLevel);
		Do("tap Ready Back", "wait 1.2");
		Assert.Equal(Vector3.zero, Find("Level Map").transform.localPosition);
	}

	[Fact]
	public void DraggingTheMapMovesItWithinItsBoundsByMouseOrTouch()
	{
		Menu();
		Do("tap Map Tab", "press Drag Area", "drag 100 0");
		Transform map = Find("Level Map").transform;
		// The material field is private, so it is read by reflection to check the texture offset.
		var material = (Material)typeof(DragLevelMapByMaterialOffset).GetField("levelMapMatrial", BindingFlags.NonPublic | BindingFlags.Instance)
			.GetValue(Get<DragLevelMapByMaterialOffset>("Drag Area"));
		// Dragging 100 px moves the map by 1 unit and the texture by 0.1. A large drag is clamped
		// at x 3 and y -1, with the offset at (1, 0).
		Assert.Equal(1f, map.localPosition.x, 3);
		Assert.Equal(0.1f, material.mainTextureOffset.x, 3);
		Do("drag 1000 -1000");
		Assert.Equal(3f, map.localPosition.x, 3);
		Assert.Equal(-1f, map.localPosition.y, 3);
		Assert.Equal(1f, material.mainTextureOffset.x, 3);
		Assert.Equal(0f, material.mainTextureOffset.y, 3);
		// A touch drag of -50 px moves the map to 2.5, and after the release further drags no
		// longer move it.
		Do("drag -50 0 touch");
		Assert.Equal(2.5f, map.localPosition.x, 3);
		Do("release Drag Area", "drag 100 0");
		Assert.Equal(2.5f, map.localPosition.x, 3);
	}

	[Theory]
	[InlineData(1, "Battle")]
	[InlineData(3, "Battle")]
	[InlineData(5, "BossBattle")]
	public void ReadyPageStoresTheChoiceAndLoadsTheLevelsBattleOverTheMenu(int level, string scene)
	{
		Menu();
		Do("tap Map Tab", "tap Next Level");
		PlayerPrefsReader.goLevel = level;
		Do("tap Start Battle");
		// Start Battle copies goLevel and teammate index 2 into NoteCode and loads the battle
		// while the menu's objects remain. Only the level 5 case shows BossBlood.
		Assert.Equal(level, NoteCode.GoLevelJS);
		Assert.Equal(2, NoteCode.teammate2IndexJS);
		Assert.True(Shown("Main Script") && Shown("ReadyBattle"));
		Assert.Equal(scene == "BossBattle", Shown("BossBlood"));
		Assert.Equal("Levels Stairs_0" + level, Get<UISprite>("Stage").spriteName);
	}

	[Fact]
	public void MuteTogglesSaveTheirFlagsAndSetTheTaggedSources()
	{
		Menu();
		Do("tap Set Tab");
		// The settings panel opens with Menu Music muted and volume 0. After one tap on each
		// toggle, both keys hold Off, neither source is muted, and the volume is 1.
		Assert.True(Get<AudioSource>("Menu Music").mute);
		Assert.Equal(0f, NGUITools.soundVolume);
		Do("tap Mute Music", "tap Mute Sound");
		Assert.Equal("Off", PlayerPrefs.GetString("BackgroundMusicOn"));
		Assert.Equal("Off", PlayerPrefs.GetString("SoundOn"));
		Assert.False(Get<AudioSource>("Menu Music").mute || Get<AudioSource>("Button Sound").mute);
		Assert.Equal(1f, NGUITools.soundVolume);
	}

	[Fact]
	public void MapSwapsTheBackgroundMusicWhileOpen()
	{
		Menu();
		Do("tap Map Tab");
		Assert.Equal("Map Theme", Get<AudioSource>("Menu Music").clip.name);
		Do("tap World Tab");
		Assert.Equal("Menu Theme", Get<AudioSource>("Menu Music").clip.name);
	}

	[Fact]
	public void TitleShowsItsStoryPagesHelpAndMovieAndLoadsTheMenuKeepingMainMenuAndMemo()
	{
		var printed = new StringWriter();
		Console.SetOut(printed);
		// The intro movie is only printed, so console output is captured to check its file name.
		Do("tap Title");
		Assert.True(Shown("Start Logo") && Shown("Start Button") && Shown("Go Map"));
		Do("tap SetChoice");
		Assert.False(Shown("Go Map"));
		Do("tap Intro Movie");
		Assert.Contains("[movie] Intro.mp4", printed.ToString());
		Do("tap Help");
		Assert.True(Shown("Help Page") && !Shown("Touch Card"));
		Do("tap Help OK");
		Assert.True(!Shown("Help Page") && Shown("Touch Card"));
		Do("tap BornChoice", "tap Go Summon");
		Assert.True(Shown("GUI Controler") && Shown("Main Menu") && Shown("Memo"));
		Assert.False(Shown("Title"));
	}
}

public class SavedProgressTests : Play
{
	[Fact]
	public void FreshRosterIsTheThreeHeroesAndRoundTripsClamped()
	{
		// A fresh save holds the three heroes. Writing clamps, so id 12345 at level 100 reads back
		// as 9999 and 99, and the stored text is compared exactly.
		Assert.Equal(new[] { 1, 2, 3 }, PlayerPrefsReader.idAndLevels.Select(c => c.id));
		PlayerPrefsReader.idAndLevels = new[] { new idAndLevel(0, 0), new idAndLevel(12345, 100), new idAndLevel(7, 42) };
		Assert.Equal("42000101999999000742", PlayerPrefs.GetString("Boxs"));
		Assert.Equal(new[] { 9999, 99 }, new[] { PlayerPrefsReader.idAndLevels[1].id, PlayerPrefsReader.idAndLevels[1].level });
		PlayerPrefs.SetString("Boxs", "210120345");
		Assert.Equal(new[] { 1, 3 }, PlayerPrefsReader.idAndLevels.Select(c => c.id));
	}

	[Fact]
	public void SettingsFlagsAreOnUntilSavedOffAndOtherTextReadsOff()
	{
		// Both flags read on while unsaved, and text other than the saved form, such as lower-case
		// on, reads off.
		Assert.True(PlayerPrefsReader.soundOn && PlayerPrefsReader.backgroundMusicOn);
		PlayerPrefsReader.backgroundMusicOn = false;
		Assert.Equal("Off", PlayerPrefs.GetString("BackgroundMusicOn"));
		PlayerPrefs.SetString("SoundOn", "on");
		Assert.False(PlayerPrefsReader.soundOn);
	}

	[Theory]
	[InlineData(2, 2, 3, 3, 3)]
	[InlineData(1, 3, 2, 3, 3)]
	[InlineData(1, 0, 2, 0, 2)]
	[InlineData(4, 5, 5, 5, 5)]
	public void WinLevelUnlocksOrStepsOnOrStaysAtTheLast(int go, int finished, int newGo, int newFinished, int memo)
	{
		// For example, row (1, 3) moves goLevel to 2, keeps finished at 3 and sets memories to 3,
		// while row (4, 5) stays at 5 on the last level.
		PlayerPrefsReader.goLevel = go;
		PlayerPrefsReader.finishedLevel = finished;
		new GameObject("Win").AddComponent<informationSet>().WinLevel();
		Assert.Equal(new[] { newGo, newFinished, memo }, new[] { PlayerPrefsReader.goLevel, PlayerPrefsReader.finishedLevel, Memo.memories });
	}

	[Theory]
	[InlineData(2, 2, 2, 3, 3)]
	[InlineData(1, 3, 1, 3, 0)]
	public void WinBackUnlocksOnlyAfterTheFurthestLevel(int go, int finished, int newGo, int newFinished, int memo)
	{
		// WinBack raises finishedLevel only when goLevel equals it: (2, 2) becomes 3 with memories
		// 3, while (1, 3) changes nothing and leaves memories at 0.
		PlayerPrefsReader.goLevel = go;
		PlayerPrefsReader.finishedLevel = finished;
		new GameObject("Win").AddComponent<informationSet>().WinBack();
		Assert.Equal(new[] { newGo, newFinished, memo }, new[] { PlayerPrefsReader.goLevel, PlayerPrefsReader.finishedLevel, Memo.memories });
	}
}
