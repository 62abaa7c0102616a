/*
 * Checks a first start, the intro and tutorial pauses, and a multi-level XP gain. A second
 * Host.Start in the same test shows what state carries over from the first run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstRunGivesFistsAndShowsTheIntroPaused()
	{
		Host.Start();
		Assert.Equal(1, Count(ItemType.Fists));
		Assert.Equal(ItemType.Fists, Game.weaponController.currentWeaponType);
		Assert.True(InventoryEquipped.Instance.HaveItem(ItemType.Fists));
		Assert.True(Game.intro.activeSelf);
		// The intro opens with time paused.
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void IntroResumesAndTheTutorialShowsOnce()
	{
		Host.Start();
		Run("GameController SwitchIntro false");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Game.intro.activeSelf);
		Run("GameController OpenTutor");
		Assert.True(Game.tutor.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// OpenTutor a second time and closing the tutor resume time.
		Run("GameController OpenTutor", "tutor SetActive false");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("tutor"));
		// After a restart, neither the intro nor the tutorial appears again.
		Host.Start();
		Assert.False(Game.intro.activeSelf);
		Run("GameController OpenTutor");
		Assert.False(Game.tutor.activeSelf);
	}

	[Fact]
	public void XPRaisesSeveralLevelsAndLogsEach()
	{
		// 200 XP at once raises five levels, to level 6, with each level logged as its own GetXP
		// event and the Level 6 timed event last.
		Play("GameController PlayerXPAdd 200");
		Assert.Equal(6, Game.playerLVL);
		Assert.Equal(210, Game.playerXPtogetLVL);
		Assert.Equal(165, Game.playerXPtogetLVLprev);
		var events = Analytics.Flurry.Instance.events;
		Assert.Equal(5, events.Count(e => e.StartsWith("GetXP")));
		Assert.Contains("GetXP GetXP=level6", events);
		Assert.Equal("begin Timed-Event Level 6", events.Last());
	}
}
