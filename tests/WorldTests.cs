/*
 * Checks world interactions: the rope, sleeping, the day cycle, building, coins and prop
 * behaviour. Several tests place the player with "move FPSController x y z" to enter a spot's
 * trigger before checking which buttons are shown.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
	[Fact]
	public void TieTheRopeOnceAndKeepItAfterARestart()
	{
		Play("move FPSController 40 1 40", "wait 0.1");
		Assert.True(Shown("btnRope"));
		// Tying without a rope only shows ropeInfo, for about 2 seconds.
		Run("GameController TieTheRope");
		Assert.True(Game.ropeInfo.activeSelf);
		Run("wait 2.1");
		Assert.False(Game.ropeInfo.activeSelf);
		// Two ropes looted and two ties use up only one rope, so one stays in the inventory.
		Run("GameController LootTheItem Rope", "GameController LootTheItem Rope", "GameController TieTheRope", "GameController TieTheRope");
		Assert.True(Shown("TravelRock1/Rope"));
		Assert.Equal(1, Count(ItemType.Rope));
		// After a restart, the tied rope is still there and the tie button is gone.
		Host.Start();
		Run("move FPSController 40 1 40", "wait 0.1");
		Assert.True(Shown("TravelRock1/Rope"));
		Assert.False(Shown("btnRope"));
	}

	[Fact]
	public void ClimbUpAndDownTheRope()
	{
		Play("move FPSController 50 1 40", "wait 0.1");
		Assert.False(Shown("btnRopeUp"));
		Run("GameController LootTheItem Rope", "move FPSController 40 1 40", "wait 0.1", "GameController TieTheRope",
			"move FPSController 50 1 40", "wait 0.1");
		Assert.True(Shown("btnRopeUp"));
		// Travel false climbs from (50, 1, 40) to (50, 11, 50), and Travel true brings the player
		// back down.
		Run("GameController Travel false", "wait 0.1");
		Assert.Equal(new Vector3(50, 11, 50).ToString(), Player.position.ToString());
		Assert.False(Game.isClimb);
		Assert.True(Shown("btnRopeDown"));
		Run("GameController Travel true", "wait 0.1");
		Assert.Equal(new Vector3(50, 1, 40).ToString(), Player.position.ToString());
	}

	[Fact]
	public void SleepToTheNextMorning()
	{
		Play("move FPSController -10 1 -10", "wait 0.1");
		Assert.True(Shown("btnSleep"));
		Data.energyCurrent = 10;
		Game.daynight.stime = 300;
		// Sleeping at stime 300 with energy 10 starts day 2 with full energy and stime near 90.
		Run("GameController BtnSleep");
		Assert.Equal(2, Game.Day);
		Assert.Equal(100, Data.energyCurrent);
		Assert.InRange(Game.daynight.stime, 90f, 90.1f);
	}

	[Fact]
	public void AFullTurnOfTheSunIsANewDay()
	{
		Play("wait 1");
		// One second adds about 0.5 to stime, and from 359.9 it wraps to about 0.4 and counts a
		// new day.
		Assert.InRange(Game.daynight.stime, 90.4f, 90.6f);
		Game.daynight.stime = 359.9f;
		Run("wait 1");
		Assert.Equal(2, Game.Day);
		Assert.InRange(Game.daynight.stime, 0.3f, 0.5f);
		Assert.Equal("DAY 2", Game.dayCounter.text);
		Assert.InRange(Game.dayNightIndicator.eulerAngles.z, 179.5f, 179.7f);
	}

	[Fact]
	public void BuildPlacesOrCancelsTheObject()
	{
		Play("GameController LootTheItem BFloor", "GameController LootTheItem BFloor", "GameController UseItem BFloor");
		var placed = Game.creator.obj;
		// The object waits at y = -1000 until it is placed.
		Assert.Equal(-1000, placed.transform.position.y);
		Assert.Equal(Vector3.one, Game.btnCreator.transform.localScale);
		// Placing puts it at (0, 1, 3) and uses one of the two floors.
		Run("Creator Place");
		Assert.Equal(new Vector3(0, 1, 3).ToString(), placed.transform.position.ToString());
		Assert.Equal(1, Count(ItemType.BFloor));
		Assert.Equal(Vector3.zero, Game.btnCreator.transform.localScale);
		Run("GameController UseItem BFloor");
		var canceled = Game.creator.obj;
		Run("Creator Cancel");
		// Unity's overloaded == makes a destroyed object equal null, so this holds after Cancel
		// even though the C# reference remains. Cancelling does not use up a floor.
		Assert.True(canceled == null);
		Assert.Equal(1, Count(ItemType.BFloor));
		Run("GameController StartBuilding");
		Assert.True(Game.buildCam.enabled);
		Assert.False(Game.forms[0].gameObject.activeSelf);
		Run("GameController EndBuilding");
		Assert.False(Game.buildCam.enabled);
		Assert.Equal("MainCamera", Game.forms[0].camera.tag);
	}

	[Fact]
	public void ACoinCountsOnce()
	{
		Play("move FPSController -20 1 -20", "wait 0.1", "wait 0.1");
		// Two frames inside the coin trigger add the coin's score only once.
		Assert.Equal(620, Game.scores);
		Assert.Null(Host.Find("Coin0"));
	}

	[Fact]
	public void PropsGlowPickAMaterialPinThePoseAndLogWater()
	{
		var log = new StringWriter();
		// Console output goes to a StringWriter for the run, and is then restored to standard
		// output with AutoFlush so later writes still appear.
		Console.SetOut(log);
		Play("move Mannequin 1 2 3", "wait 0.1", "move FPSController 30 1 0", "wait 0.1", "move FPSController 0 1 0", "wait 0.6",
			"move Mannequin 5 5 5", "wait 0.1");
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.InRange(Get<UnityEngine.UI.Image>("GlowingArrow").color.a, 0.02f, 0.98f);
		Assert.Contains(Get<MeshRenderer>("RandomRock").material.name, new[] { "Moss", "Granite" });
		// The mannequin stays at its first pose, (1, 2, 3), despite the later move.
		Assert.Equal(new Vector3(1, 2, 3), Host.Find("Mannequin").transform.position);
		Assert.Contains("MannequinPose: (1.0, 2.0, 3.0) / (0.0, 0.0, 0.0)", log.ToString());
		Assert.Contains("in FPSController", log.ToString());
		Assert.Contains("out FPSController", log.ToString());
	}
}
