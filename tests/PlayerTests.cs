/*
 * Checks the player's survival stats, death and respawn, the radiation zone, walking, water, the
 * owl form and the follow camera. Each test starts a game with Play, drives it with command
 * strings such as "wait", "move" and "axis" through Play and Run, then asserts on Data, Game and
 * the Player transform.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	[Fact]
	public void StatsFallAndKeepWithinTheirMax()
	{
		Play("wait 1");
		// One second takes fullness from 100 down by roughly 0.04 to 0.1, while health stays full.
		Assert.InRange(Data.fulnessCurrent, 99.9f, 99.96f);
		Assert.Equal(100, Data.healthCurrent);
		Data.fulnessCurrent = 0;
		Run("wait 1");
		// With fullness at zero, health falls by about one point per second.
		Assert.InRange(Data.healthCurrent, 98.9f, 99.1f);
		// Health and fullness clamp at 100 and energy at 0, however large the change.
		Data.ChangeStats(50, 50, 200, 0, 0);
		Data.ChangeEnergy(-500);
		Assert.Equal(100, Data.healthCurrent);
		Assert.Equal(100, Data.fulnessCurrent);
		Assert.Equal(0, Data.energyCurrent);
		Data.ChangeMaxStats(10, 20, 5, 0.5f, 4);
		// The first argument adds 10 to the 100 health maximum.
		Assert.Equal(110, Data.healthMax);
		Assert.Equal(24, Data.InventoryMaxSize);
	}

	[Fact]
	public void DeathStopsThePlayerUntilANewLife()
	{
		Play();
		// A hit of 150 exceeds the full 100 health.
		Game.playerController.GetHit(150);
		Assert.True(Game.ScreenLose.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Game.joy.GetComponent<Canvas>().enabled);
		Assert.False(Game.playerController.isActive);
		Run("GameController NewLife");
		// A new life restores health and time and re-enables the controller, with the score at 20.
		Assert.Equal(20, Game.scores);
		Assert.Equal(100, Data.healthCurrent);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.playerController.isActive);
		Assert.False(Game.ScreenLose.activeSelf);
		// Zero warmth with almost no health kills again within 0.1 s, and the score stays at 20.
		Data.warmcurrent = 0;
		Data.healthCurrent = 0.01f;
		Run("wait 0.1", "GameController NewLife");
		Assert.True(Game.ScreenLose.activeSelf);
		Assert.Equal(20, Game.scores);
	}

	[Fact]
	public void RadiationDrainsWarmthOnlyInTheZone()
	{
		Play("move FPSController -30 1 0", "wait 1");
		// At x = -30 the resistance drops to 3 and warmth loses about 0.3 to 0.4 in one second.
		Assert.Equal(3, Data.WarmResistance);
		Assert.InRange(Data.warmcurrent, 99.6f, 99.7f);
		Run("move FPSController 0 1 0", "wait 1");
		Assert.Equal(999999f, Data.WarmResistance);
	}

	[Fact]
	public void WalkTurnJumpAndFootsteps()
	{
		// The 0.6 s wait comes before any input, and then the Horizontal axis drives forward about
		// 10 units along z in one second.
		Play("wait 0.6", "axis Horizontal 1", "wait 1");
		Assert.InRange(Player.position.z, 9.5f, 10.5f);
		var steps = Player.GetComponent<AudioSource>();
		Assert.Contains(steps.clip, Game.forms[0].footStepsSounds);
		Assert.Equal(0.067f, steps.volume);
		Run("axis Vertical 1", "wait 0.2", "axis Vertical 0", "axis Horizontal 0");
		// Vertical input held for 0.2 s turns the yaw to about 327 degrees, that is, about 33
		// degrees left.
		Assert.InRange(Player.eulerAngles.y, 326f, 328f);
		Run("FPSController jump", "wait 0.2");
		Assert.True(Player.position.y > 10);
		Run("wait 3");
		// After 3 s the jump has landed back at y = 1, to three decimals.
		Assert.Equal(1f, Player.position.y, 3);
		Run("BalanceBar TryToTransform 1", "wait 1", "move FPSController 0 1 0", "axis Horizontal 1", "wait 1", "axis Horizontal 0");
		// In form 1, a second of input covers only 7 to 8 units from the origin.
		Assert.InRange(Player.position.magnitude, 7f, 8f);
	}

	[Fact]
	public void WaterSlowsUntilThePlayerLeavesIt()
	{
		Play("wait 0.6", "move FPSController 30 1 0", "wait 0.1", "axis Horizontal 1", "wait 1", "axis Horizontal 0");
		Assert.True(Player.GetComponent<SwimmingController>().inWater);
		// In the river a second of input covers about 1 unit, against about 10 on land.
		Assert.InRange(Player.position.z, 0.9f, 1.2f);
		Run("move FPSController 0 1 0", "wait 0.1", "axis Horizontal 1", "wait 1", "axis Horizontal 0");
		Assert.InRange(Player.position.z, 9.5f, 10.5f);
	}

	[Fact]
	public void CollectWaterOverTheRiver()
	{
		Play("move FPSController 30 1 0", "wait 0.1");
		Assert.True(Shown("collectWaterButton"));
		Run("GameController LootTheWater", "FPSController PickWater", "wait 1");
		Assert.Equal(1, Count(ItemType.Bottle));
		Assert.False(Shown("collectWaterButton"));
		Run("wait 4.2");
		// The button stays hidden for about 5 s after a pickup.
		Assert.True(Shown("collectWaterButton"));
	}

	[Fact]
	public void TheOwlFliesForwardAndTilts()
	{
		Play("BalanceBar TryToTransform 3", "wait 1");
		Assert.True(Game.flyingControl.enabled);
		Assert.False(Game.playerControl.enabled);
		float z = Player.position.z;
		Run("wait 1");
		// The owl flies about 50 units forward per second with no input.
		Assert.InRange(Player.position.z - z, 49f, 51f);
		Run("axis Horizontal 1", "wait 0.1");
		// Horizontal input tilts the pitch to 330 degrees, while height stays above 1.5.
		Assert.Equal(330f, Player.eulerAngles.x, 1);
		Assert.True(Player.position.y > 1.5f);
	}

	[Fact]
	public void TheCameraFollowsBehindAndAbove()
	{
		Play("move FPSController 5 1 5", "wait 0.1");
		var camera = Host.Find("IzoCamera").transform;
		// The camera keeps an offset of (0, 10, -10) behind the player, and after a 90 degree yaw
		// that offset becomes (-10, 10, 0). ToString compares the vectors at display precision,
		// which tolerates tiny float errors.
		Assert.Equal(new Vector3(5, 11, -5).ToString(), camera.position.ToString());
		Player.rotation = Quaternion.Euler(0, 90, 0);
		Run("wait 0.1");
		Assert.Equal(90f, camera.eulerAngles.y, 2);
		Assert.Equal(new Vector3(-5, 11, 5).ToString(), camera.position.ToString());
	}
}
