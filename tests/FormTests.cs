/*
 * Checks polymorph forms, skin purchases, saving and reloading, the menu, pause with its ad
 * counters and the analytics events. Each test starts the scene through Play and either runs
 * further command lines or sets fields directly, then asserts on the GameController and the
 * objects it reaches. Host.Start used partway through a test restarts the scene on the same
 * per-test prefs file, which is how persistence across a restart is checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FormTests : GameTest
{
	[Fact]
	public void PolymorphSwapsTheFormAfterItsCost()
	{
		Play("BalanceBar TryToTransform 1");
		// Energy is 90 right after the request, before any change of form, and the slider is
		// shown.
		Assert.Equal(90, Data.energyCurrent);
		Assert.True(Game.balanceBar.imageSlider.gameObject.activeSelf);
		// At 0.5 s the first form is still shown; by 0.7 s the bear has replaced it with its own
		// camera, interface and water border.
		Run("wait 0.5");
		Assert.True(Game.forms[0].gameObject.activeSelf);
		Run("wait 0.2");
		var bear = Game.forms[1];
		Assert.True(bear.gameObject.activeSelf && bear.camera.activeSelf && bear.formInterface.activeSelf && bear.waterBorder.activeSelf);
		Assert.False(Game.forms[0].gameObject.activeSelf);
		Assert.Equal("MainCamera", bear.camera.tag);
		// The bear form changes the player's CharacterController height to 1.5, makes the craft
		// button ignore raycasts and hides the loot image.
		Assert.Equal(1.5f, Player.GetComponent<CharacterController>().height);
		Assert.False(Game.btnCraft.GetComponent<UnityEngine.UI.Image>().raycastTarget);
		Assert.False(Game.btnLootImage.enabled);
		Assert.False(Host.Find("FarMountain") != null);
		Assert.InRange(Game.balanceBar.imageSlider.fillAmount, 0.97f, 0.99f);
		// Requests for forms 2 and then 1 made right away change nothing: the form stays Bear and
		// energy stays at 90, so neither one is charged.
		Run("BalanceBar TryToTransform 2", "BalanceBar TryToTransform 1", "wait 1");
		Assert.Equal(PolymorphType.Bear, Game.balanceBar.currentType);
		Assert.Equal(90, Data.energyCurrent);
		// After 29 s more, the request for form 2 is carried out and the Crystals object is shown.
		Run("wait 29", "BalanceBar TryToTransform 2", "wait 1");
		Assert.True(Host.Find("Crystals").activeSelf);
		// After another 30 s, form 3 hides Crystals again, sets the Optimizer on the FPS camera to
		// a distance of 10000, shows FarMountain and sets the weapon back to fists.
		Run("wait 30", "BalanceBar TryToTransform 3", "wait 1");
		Assert.False(Shown("Crystals"));
		Assert.Equal(10000, Game.fpsCamera.GetComponent<Optimizer>().dist);
		Assert.True(Shown("FarMountain"));
		Assert.Equal(ItemType.Fists, Game.weaponController.currentWeaponType);
	}

	[Fact]
	public void SkinsAreBoughtOnceAndStayOwned()
	{
		Play();
		// Skin 3 starts green, as the one owned.
		Assert.Equal(Color.green, Get<BuySkin>("3").background.color);
		Game.scores = 1000;
		// With 1000 scores, skin 4 costs 300 (1000 to 700), goes on forms[2] and turns green while
		// skin 3 turns white; skin 5 then costs 600 (700 to 100).
		Run("4 BuyR");
		Assert.Equal(700, Game.scores);
		Assert.Equal("Skin4", Game.forms[2].skin.material.name);
		Assert.Equal(Color.green, Get<BuySkin>("4").background.color);
		Assert.Equal(Color.white, Get<BuySkin>("3").background.color);
		Run("5 BuyR");
		Assert.Equal(100, Game.scores);
		// Buying the owned skin 4 again takes nothing.
		Run("4 BuyR");
		Assert.Equal(100, Game.scores);
		Assert.Equal("Skin4", Game.forms[2].skin.material.name);
		// Skin 2 is not bought with only 100 scores, and the scores stay.
		Run("2 BuyR");
		Assert.False(Get<BuySkin>("2").sold);
		Assert.Equal(100, Game.scores);
		// After a restart, skin 5 is still sold and reads "Sold", and forms[2] still wears Skin4,
		// so ownership and choice were saved.
		Host.Start();
		Assert.True(Get<BuySkin>("5").sold);
		Assert.Equal("Skin4", Game.forms[2].skin.material.name);
		Assert.Equal("Sold", Get<BuySkin>("5").txtCost.text);
	}

	[Fact]
	public void SaveAndRestoreTheGame()
	{
		Play("BalanceBar TryToTransform 1", "wait 1", "GameController LootTheItem Wood", "GameController LootTheItem Wood",
			"GameController LootTheItem ClothShirt", "GameController Wear ClothShirt", "GameController PlayerXPAdd 20", "move FPSController 12 1 7");
		Game.scores = 777;
		Game.Day = 3;
		Game.daynight.stime = 200;
		Game.weaponController.weapons[2].Durability = 7;
		Data.healthCurrent = 55;
		// Saves only after every value below has been changed, so each check after the restart
		// reads the saved value rather than a default.
		Run("GameController SaveAllItems");
		Host.Start();
		Run("wait 1");
		Assert.Equal(777, Game.scores);
		Assert.Equal(20, Game.playerXP);
		// 20 XP puts the player at level 2.
		Assert.Equal(2, Game.playerLVL);
		Assert.Equal(3, Game.Day);
		// The saved day time of 200 may have moved on by up to a second during the wait after the
		// restart.
		Assert.InRange(Game.daynight.stime, 200f, 201f);
		Assert.Equal(2, Count(ItemType.Wood));
		Assert.Equal(7, Game.weaponController.weapons[2].Durability);
		Assert.Equal(55, Data.healthCurrent);
		Assert.Equal(PolymorphType.Bear, Game.balanceBar.currentType);
		Assert.Equal(new Vector3(12, 0.75f, 7).ToString(), Player.position.ToString());
		Assert.Equal(ItemType.ClothShirt, Game.Body.Type);
		// The shirt worn before the save is back in the body slot, and warmth max is again 110.
		Assert.Equal(110, Data.warmMax);
	}

	[Fact]
	public void ReplayWipesTheSaveAndReloadsWithoutTheIntro()
	{
		Play("GameController LootTheItem Wood", "GameController SaveAllItems", "GameController SetPause true", "GameController Replay");
		var old = Game;
		// The game object survives 0.6 s after Replay and is destroyed by 0.8 s, when a new scene
		// has taken its place.
		Run("wait 0.6");
		Assert.True(Game == old);
		Run("wait 0.2");
		Assert.True(old == null);
		// The reload drops the saved wood, skips the intro and leaves time running at scale 1
		// although the game was paused.
		Assert.Equal(0, Count(ItemType.Wood));
		Assert.False(Game.intro.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MenuSavesTheMoney()
	{
		Play();
		Game.playerController.money = 42;
		Run("GameController LoadMenu");
		Assert.Equal("menu", Engine.loadedScene);
		// Loading the menu writes the 42 money to the "money" PlayerPrefs key and loads the scene
		// named "menu".
		Assert.Equal(42, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void PauseAndAnAdEveryThirdPauseAndFifthMap()
	{
		Play("GameController SetPause true");
		// Pausing stops time at scale 0 and sets the state to Pause; unpausing brings the scale
		// back to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(GameState.Pause, Data.gameState);
		Run("GameController SetPause false");
		Assert.Equal(1, Time.timeScale);
		int ads = GBNHZshow.Instance.shown;
		// Two counted pauses and a call with false show no ad; the next counted pause is the third
		// and shows one.
		Run("GameController ADSCounter true", "GameController ADSCounter true", "GameController ADSCounter false");
		Assert.Equal(ads, GBNHZshow.Instance.shown);
		Run("GameController ADSCounter true");
		Assert.Equal(ads + 1, GBNHZshow.Instance.shown);
		// Four map calls add nothing, and the fifth shows the second ad.
		for (int i = 0; i < 4; i++) Run("GameController ADSMapCounter true");
		Assert.Equal(ads + 1, GBNHZshow.Instance.shown);
		Run("GameController ADSMapCounter true");
		Assert.Equal(ads + 2, GBNHZshow.Instance.shown);
	}

	[Fact]
	public void LevelAndNewLifeEventsReachAnalytics()
	{
		// 15 XP is enough to send the level 2 event and end the level 1 timed event.
		Play("GameController PlayerXPAdd 15");
		// A hit of 200 followed by NewLife makes the totem resume the last event sent.
		Game.playerController.GetHit(200);
		Run("GameController NewLife");
		var events = Analytics.Flurry.Instance.events;
		Assert.Contains("GetXP GetXP=level2", events);
		Assert.Contains("end Timed-Event Level 1", events);
		Assert.Equal("UseTotemOfRes UseTotemOfRes=resume", events.Last());
	}
}
