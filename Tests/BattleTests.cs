/*
 * End-to-end battle tests. Each one reaches a level through Battle and then advances the game with
 * Do commands and Until polling. Monsters are killed through their own BloodDown coroutine, and
 * results are read from scene objects found by name. Front returns the monster under MonsPos01,
 * and Card returns the player card under inPos01 to inPos03. A destroyed card reads false, which
 * is how the loops wait for it to leave. OpenDuel is the shared opening of both duel tests and
 * must come first in them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : BattlePlay
{
	[Fact]
	public void TeamIsSeatedAndMonstersComeThroughTheWavesToTheWinPage()
	{
		Battle(1);
		Assert.Equal(new[] { "Sonax", "Navic", "Patriss" }, new[] { Card(1).PlayerName, Card(2).PlayerName, Card(3).PlayerName });
		Assert.Equal("Roles Information_Sonax(Leader)", Get<UISprite>("People 0").spriteName);
		Assert.Equal("Levels Stairs_01", Get<UISprite>("Stage").spriteName);
		Do("wait 0.1");
		Assert.Equal(1f, Get<UISlider>("Blood 02").value);
		// Level 1 has three waves, and these arrays pair each wave sprite with the monster
		// expected at the front.
		string[] waves = { "3-1", "3-2", "3-3" };
		string[] monsters = { "Dancal", "Dancal", "Narball" };
		for (int i = 0; i < 3; i++) {
			Until(() => Front() != null);
			Assert.Equal(waves[i], Get<UISprite>("Wave").spriteName);
			MonsterCard m = Front();
			Assert.Equal(monsters[i], m.MonsterName);
			m.StartCoroutine(m.BloodDown(m.MonsterBlood));
			Do("wait 0.7");
			// At 0.7 s after the kill, the fade has started but the card still exists, with its
			// alpha between 0 and 0.9.
			Assert.InRange(m.GetComponent<TweenAlpha>().value, 0f, 0.9f);
			Until(() => !m);
		}
		Until(() => Shown("Win Page"));
	}

	[Fact]
	public void BossStageBringsTheBossLastAndItsDeathWinsTheBattle()
	{
		// Console output is captured so the end can check that nothing containing bloodslid was
		// printed.
		var printed = new StringWriter();
		Console.SetOut(printed);
		Battle(5);
		Assert.Equal("5-1", Get<UISprite>("Wave").spriteName);
		// Kills up to 20 ordinary monsters as they arrive and stops once the front one is the
		// boss, which is left alive.
		for (int i = 0; i < 20; i++) {
			Until(() => Front() != null);
			if (Front().Boss) break;
			MonsterCard m = Front();
			m.StartCoroutine(m.BloodDown(m.MonsterBlood));
			Until(() => !m);
		}
		Assert.Equal("5-5", Get<UISprite>("Wave").spriteName);
		Assert.Equal("Yeild", Front().MonsterName);
		Assert.Equal(1f, Get<UISlider>("BossBlood").value);
		// KillAll drains the boss too and returns once the Win Page shows.
		KillAll();
		Assert.True(testbutton.BossDie);
		Assert.False(Shown("BossBlood"));
		Assert.DoesNotContain("bloodslid", printed.ToString());
	}

	[Fact]
	public void ClickOnAReadyCardHurtsTheFrontMonsterByAttackLessDefenceAndRaisesRage()
	{
		Battle(1);
		Assert.False(Shown("Attack Tips01"));
		// The lead's tip is hidden at first; 330,270 is the screen point the test clicks to make
		// the lead attack a non-PK monster.
		Until(() => Front() != null && Shown("Attack Tips01") && !Front().PK);
		MonsterCard m = Front();
		int blood = m.MonsterBlood;
		Do("click 330 270");
		Assert.False(Shown("Attack Tips01"));
		// The loss is attack less defence: with 4 and 1, a monster at 20 blood drops to 17.
		Assert.Equal(blood - (4 - 1), m.MonsterBlood);
		Assert.Equal(1, Card(1).Angry);
		Do("wait 0.2");
		// One rage point out of six fills the Angry Bar to 1/6, checked to three decimals.
		Assert.Equal(1f / 6, Get<UISlider>("Angry Bar").value, 3);
		// Just after the attack, the lead's card is off its rest x of -1.5 and its cooldown has
		// just restarted; one second later the card is back at rest.
		Assert.True(Find("inPos01").transform.position.x > -1.5f);
		Assert.InRange(Get<UISlider>("CD Bar 01").value, 0.01f, 0.2f);
		Do("wait 1");
		Assert.Equal(-1.5f, Find("inPos01").transform.position.x, 3);
	}

	[Fact]
	public void MonsterHitsTheLeadForThreeOrFourWhileTheCardShakesThenSettles()
	{
		Battle(1);
		PlayerCard lead = Card(1);
		int blood = lead.PlayerBlood;
		Until(() => lead.PlayerBlood < blood);
		// A monster strike costs 3 or 4 blood. The card is still shaking at 0.2 s and settled by
		// 0.6 s.
		Assert.InRange(blood - lead.PlayerBlood, 3, 4);
		Do("wait 0.2");
		Assert.NotEqual(-1.5f, lead.transform.position.x);
		Do("wait 0.4");
		Assert.Equal(-1.5f, lead.transform.position.x, 3);
		// Blood 01 shows blood out of 60, so 57 blood gives 0.95.
		Assert.Equal(lead.PlayerBlood / 60f, Get<UISlider>("Blood 01").value, 3);
	}

	[Fact]
	public void PoisonHitsTeammatesADeadTeammateLeavesAndADeadLeadEndsTheMonstersCycle()
	{
		Battle(1);
		// Clears the first two waves so that the third wave's monster is the one that strikes.
		for (int i = 0; i < 2; i++) {
			Until(() => Front() != null);
			MonsterCard m = Front();
			m.StartCoroutine(m.BloodDown(m.MonsterBlood));
			Until(() => !m);
		}
		// With the lead at 3 and teammate 2 at 1, one strike hurts every card: teammate 2 dies and
		// leaves, the lead reaches 0, and teammate 3 loses 3 or 4.
		Card(1).PlayerBlood = 3;
		Card(2).PlayerBlood = 1;
		int third = Card(3).PlayerBlood;
		Until(() => Card(2) == null);
		Do("wait 0.1");
		Assert.False(Shown("Attack Tips02"));
		Assert.Equal(0, Card(1).PlayerBlood);
		Assert.InRange(third - Card(3).PlayerBlood, 3, 4);
		third = Card(3).PlayerBlood;
		// No further loss over eight seconds shows the monster stopped attacking after the lead
		// died.
		Do("wait 8");
		Assert.Equal(third, Card(3).PlayerBlood);
	}

	[Fact]
	public void TeammatesDyingWhileTheirMarkersAreHiddenLoseTheirMarkers()
	{
		var printed = new StringWriter();
		Console.SetOut(printed);
		Battle(1);
		Card(2).StartCoroutine(Card(2).BloodDown(100));
		Card(3).StartCoroutine(Card(3).BloodDown(100));
		Do("wait 4");
		Assert.DoesNotContain("CloseTip", printed.ToString());
		// Engine.objects also holds inactive objects, so this shows the marker was destroyed and
		// not merely hidden.
		Assert.DoesNotContain(Engine.objects, g => g.name == "Attack Tips02");
		Assert.True(Shown("Attack Tips01") && !Shown("Attack Tips03"));
	}

	[Fact]
	public void AStoppedTimerHoldsTheMonstersStrikeAndHurtUntilItRuns()
	{
		Battle(1);
		Until(() => Front() != null);
		MonsterCard m = Front();
		int blood = Card(1).PlayerBlood, monster = m.MonsterBlood;
		// With the switch off, both the BloodDown and the monster's own strike wait, and five
		// seconds change neither blood.
		GameTimer.TimerSwitch = false;
		m.StartCoroutine(m.BloodDown(2));
		Do("wait 5");
		Assert.Equal(new[] { blood, monster }, new[] { Card(1).PlayerBlood, m.MonsterBlood });
		GameTimer.TimerSwitch = true;
		// Half a second after the switch comes on, both happen.
		Do("wait 0.5");
		Assert.InRange(blood - Card(1).PlayerBlood, 3, 4);
		Assert.Equal(monster - 2, m.MonsterBlood);
	}

	/// <summary>
	/// Clicks the lead on a PK monster and checks that this opens a duel with no damage dealt and
	/// the timer stopped, then taps PK Start.
	/// </summary>
	static MonsterCard OpenDuel()
	{
		Battle(1);
		Until(() => Front() != null && Front().PK && Shown("Attack Tips01"));
		MonsterCard m = Front();
		int blood = m.MonsterBlood;
		Do("click 330 270");
		Assert.Equal(blood, m.MonsterBlood);
		Assert.True(Shown("PK") && Shown("PK Start"));
		Assert.Equal("PK_Dancal", Get<UISprite>("PKMonster").spriteName);
		Assert.Equal("PK_Magician", Get<UISprite>("PKPlayer").spriteName);
		Assert.False(GameTimer.TimerSwitch);
		Do("tap PK Start");
		Assert.False(Shown("PK Start"));
		return m;
	}

	[Fact]
	public void TappingWinsTheDuelGivingTheLeadsSkillTheWizardsHealAndUnlockingSkills()
	{
		MonsterCard m = OpenDuel();
		int blood = m.MonsterBlood;
		Card(2).PlayerBlood = 50;
		// Taps at most 60 times, stopping as soon as the PK page closes.
		for (int i = 0; i < 60 && Shown("PK"); i++) Do("tap PK Tap");
		Assert.False(Shown("PK"));
		Assert.True(PlayerCard.AllSkill && GameTimer.TimerSwitch);
		Assert.Equal("Skill", Card(1).PlayerNow);
		Assert.True(Shown("Reply Tip 0"));
		Do("wait 0.2");
		// The skill hits for 12 less the defence of 1, which is 11, and the heal raises teammate 2
		// from 50 to 75.
		Assert.Equal(blood - (12 - 1), m.MonsterBlood);
		Do("wait 3");
		Assert.Equal(75, Card(2).PlayerBlood);
		Assert.Equal(3, Engine.objects.Count(g => g.name.StartsWith("Reply") && g.name.EndsWith("(Clone)")));
	}

	[Fact]
	public void ALostDuelGivesTheMonsterAStrike()
	{
		MonsterCard m = OpenDuel();
		int blood = Card(1).PlayerBlood;
		// Without any taps, the duel runs out within 4.8 s and the monster gets a strike.
		Do("wait 4.8");
		Assert.False(Shown("PK"));
		Assert.False(PlayerCard.AllSkill);
		Assert.True(GameTimer.TimerSwitch);
		Assert.InRange(blood - Card(1).PlayerBlood, 3, 4);
	}

	[Fact]
	public void SkillTipLightsAtSixRageAndFiresOnlyOnceSkillsAreUnlocked()
	{
		Battle(1);
		Until(() => Front() != null);
		MonsterCard m = Front();
		int blood = m.MonsterBlood;
		Card(1).Angry = 6;
		// At 6 rage the tip shows and the bar is full, but a tap does nothing while skills are
		// locked.
		Do("wait 0.1", "tap Skill Tip 1");
		Assert.True(Shown("Skill Tip 1"));
		Assert.Equal(1f, Get<UISlider>("Angry Bar").value);
		PlayerCard.AllSkill = true;
		Do("tap Skill Tip 1");
		Assert.False(Shown("Skill Tip 1"));
		Assert.Equal(0, Card(1).Angry);
		Assert.Equal("Skill", Card(1).PlayerNow);
		Assert.Equal(blood - (12 - 1), m.MonsterBlood);
		Do("wait 0.6");
		Assert.Equal(0f, Find("Skill Line L").transform.localPosition.x, 3);
		Do("wait 1");
		Assert.Equal("Standby", Card(1).PlayerNow);
		Assert.False(Shown("Skill Line L"));
	}

	[Fact]
	public void PauseFreezesGameTimeUntilResumed()
	{
		Battle(1);
		Do("tap Pause");
		// A timeScale of 0 makes each frame add no game time, so the cooldown holds; the disabled
		// Pause button ignores the second tap.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("Pause Page"));
		Assert.False(Get<UIButton>("Pause").isEnabled);
		float cooldown = Get<UISlider>("CD Bar 01").value;
		Do("wait 1", "tap Pause");
		Assert.Equal(cooldown, Get<UISlider>("CD Bar 01").value);
		Do("tap Resume", "wait 0.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Get<UISlider>("CD Bar 01").value > cooldown);
	}

	[Fact]
	public void WinningAndGoingBackReturnsToTheMapWithTheNextLevelOpen()
	{
		Memo.memories = 1;
		Battle(1);
		KillAll();
		Do("tap Win Back");
		Assert.False(Shown("Main Script"));
		Do("tap Map Tab");
		Assert.Equal(2, PlayerPrefsReader.finishedLevel);
		Assert.True(Get<UIButton>("Level 2").isEnabled);
		// Winning level 1 again leaves finishedLevel at 2.
		Do("tap Level 1", "wait 1.1", "tap Start Battle");
		KillAll();
		Do("tap Win Back", "tap Map Tab");
		Assert.Equal(2, PlayerPrefsReader.finishedLevel);
	}

	[Fact]
	public void GodSpeaksOnATimerAndAnswersATap()
	{
		Battle(1);
		Do("wait 3.1");
		Assert.Equal("God Dialog_0", Get<UISprite>("Dialog").spriteName);
		Do("wait 4");
		Assert.NotEqual("God Dialog_0", Get<UISprite>("Dialog").spriteName);
		Do("tap God");
		Assert.Contains(Get<UISprite>("Dialog").spriteName, new[] { "God Dialog_18", "God Dialog_19" });
	}

	[Fact]
	public void ClickShowsASparkSoundPlaysAfterItsDelayAndTheStoppedTimerCounts()
	{
		Battle(1);
		Do("click 700 100");
		// The screen point 700,100 becomes the world point (2.2, -2.2, 0), and the sound plays
		// between 0.9 s and 1.1 s after the stay message.
		Assert.Equal(new Vector3(2.2f, -2.2f, 0).ToString(), Find("Click Show(Clone)").transform.position.ToString());
		Do("send Sound stay", "wait 0.9");
		Assert.Null(Get<AudioSource>("Sound").lastOneShot);
		Do("wait 0.2");
		Assert.Equal("Attack", Get<AudioSource>("Sound").lastOneShot.name);
		GameTimer timer = Get<GameTimer>("Time");
		GameTimer.TimerSwitch = false;
		// With the switch off, TimeStop counts InGo to at least 4 within a second; once the switch
		// is on, the count stops changing.
		timer.StartCoroutine(timer.TimeStop());
		Do("wait 1");
		Assert.True(timer.InGo >= 4);
		GameTimer.TimerSwitch = true;
		Do("wait 0.5");
		int counted = timer.InGo;
		Do("wait 1");
		Assert.Equal(counted, timer.InGo);
	}
}
