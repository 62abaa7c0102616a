/*
 * Drives combat through the game's own command lines and checks what each exchange leaves behind.
 * Each test calls Play, which restarts the scene past the intro, then feeds lines such as
 * "GameController Equip Axe", "move FPSController x y z", "key A", "FPSController SetFire true"
 * and "wait s" strictly in order, so each assertion reads the state reached at that point of the
 * script. Health of trees and bots, weapon durability and ammunition, XP, sounds and inventory
 * counts are read straight off the scene objects. Some fields, such as Durability or
 * fishingChance, are set directly between lines so that the next hit or cast meets a known value.
 */
using UnityEngine;
using Xunit;

public class CombatTests : GameTest
{
	/// <summary>
	/// Looks the weapon up by the scene object named after the item type, so ItemType.Axe reads the
	/// Weapon on the object "Axe".
	/// </summary>
	static Weapon Weapon(ItemType type) { return Get<Weapon>(type.ToString()); }

	[Fact]
	public void MeleeCutsATreeAndWearsTheWeapon()
	{
		Play("GameController LootTheItem Axe", "GameController Equip Axe", "move FPSController -20 1 18", "key A", "wait 0.1");
		var tree = Get<TreeController>("Tree");
		// One axe hit takes the tree from the 100 it starts with (see the bear test below) down to
		// 60, which the resource bar shows as "60/100".
		Assert.Equal(60, tree.health);
		Assert.Equal(90, Data.energyCurrent);
		Assert.Equal(29, Weapon(ItemType.Axe).Durability);
		Assert.Equal("60/100", Game.healthBarForResources.text.text);
		Assert.True(Game.soundWoodCut.isPlaying);
		// The percentage is durability over full durability: 29 of 30 is 96.666664 once printed as
		// a float, so a new axe holds 30 uses and this hit spent one.
		Assert.Equal("96.666664%", WeaponsStrenght.Instance.screenItem.PercentText.text);
		// Two more hits, a second apart, take the tree from 60 past zero. It is then removed and
		// leaves three wood.
		Run("wait 1", "key A", "wait 1", "key A", "wait 0.1");
		Assert.Null(Host.Find("Tree"));
		Assert.Equal(3, Count(ItemType.Wood));
	}

	[Fact]
	public void ABrokenWeaponGoesBackToFistsAndIsUsedUp()
	{
		Play("GameController LootTheItem Knife", "GameController Equip Knife", "move FPSController 20 1 18.5");
		// With one use left, this single hit breaks the knife. The rabbit still takes its damage,
		// inside the 85 to 92.5 range checked below.
		Weapon(ItemType.Knife).Durability = 1;
		Run("key A", "wait 0.1");
		var rabbit = Get<BotController>("RabbitBot");
		Assert.InRange(rabbit.health, 85f, 92.5f);
		// The knife stays in hand right after the hit and is swapped for fists only once the 1.1 s
		// wait has passed.
		Assert.Equal(ItemType.Knife, Game.weaponController.currentWeaponType);
		Run("wait 1.1");
		Assert.Equal(ItemType.Fists, Game.weaponController.currentWeaponType);
		Assert.Equal(0, Count(ItemType.Knife));
		// The used-up knife leaves the inventory, and its Durability is back at 20, the value a
		// new knife is given.
		Assert.Equal(20, Weapon(ItemType.Knife).Durability);
		// A switch within the second left breaks the knife, not the weapon now in hand.
		Run("GameController LootTheItem Knife", "GameController LootTheItem Axe", "GameController Equip Knife");
		Weapon(ItemType.Knife).Durability = 1;
		Weapon(ItemType.Axe).Durability = 5;
		Run("key A", "wait 0.1", "GameController Equip Axe", "wait 1.1");
		Assert.Equal(ItemType.Axe, Game.weaponController.currentWeaponType);
		Assert.Equal(0, Count(ItemType.Knife));
		Assert.Equal(1, Count(ItemType.Axe));
		// The axe, equipped after the swing, keeps its 5 uses and stays in the inventory, so the
		// break lands only on the knife that made the hit.
		Assert.Equal(20, Weapon(ItemType.Knife).Durability);
		Assert.Equal(5, Weapon(ItemType.Axe).Durability);
	}

	[Fact]
	public void TreesTakeNoDamageFromTheBearAndStonesSoundAsStone()
	{
		// TryToTransform 1 plus a second's wait puts the player in bear form, as the form test
		// shows, before the swing at the tree.
		Play("BalanceBar TryToTransform 1", "wait 1", "move FPSController -20 1 18", "key A", "wait 0.1");
		// The bear's swing leaves the tree at its full 100.
		Assert.Equal(100, Get<TreeController>("Tree").health);
		Run("GameController LootTheItem Axe", "GameController Equip Axe");
		// Takes the stone's 100 health straight to zero through ChangeHealth rather than a swing;
		// the stone sound plays and the wood sound does not.
		Get<TreeController>("Stone").ChangeHealth(-100);
		Assert.True(Game.soundStoneCut.isPlaying);
		Assert.False(Game.soundWoodCut.isPlaying);
		Run("wait 0.1");
		// The three stones are counted only after a 0.1 s wait.
		Assert.Equal(3, Count(ItemType.Stone));
	}

	[Fact]
	public void AnAggressiveBearGreetsAndBitesThePlayerInReach()
	{
		Play("wait 1");
		// A second after the start the player is still at 100 health.
		Assert.Equal(100, Data.healthCurrent);
		// Moves next to the bear; within 1.1 s its bites take the player down to between 80 and
		// 95.
		Run("move FPSController 0 1 -27.5", "wait 1.1");
		Assert.InRange(Data.healthCurrent, 80f, 95f);
		var sound = Get<AudioSource>("BearBot");
		Assert.Equal("BearHello", sound.clip.name);
		// The greeting clip is still "BearHello" 2.8 s later and has changed to "BearHeyYou" after
		// 5.3 s more.
		Run("wait 2.8");
		Assert.Equal("BearHello", sound.clip.name);
		Run("wait 5.3");
		Assert.Equal("BearHeyYou", sound.clip.name);
	}

	[Fact]
	public void ABotDiesOnceAndGivesItsXP()
	{
		Play();
		var bot = Get<BotController>("BearBot");
		bot.GetHit(60);
		// The first hit of 60 gives no XP yet.
		Assert.Equal(0, Game.playerXP);
		bot.GetHit(60);
		bot.GetHit(60);
		Assert.Equal(BotState.Death, bot.state);
		// After three hits the bear is dead and the player holds exactly 10 XP.
		Assert.Equal(10, Game.playerXP);
		Run("move FPSController 0 1 -27.5", "wait 2");
		// Standing by the dead bear for 2 s leaves health at 100, so it no longer bites.
		Assert.Equal(100, Data.healthCurrent);
	}

	[Fact]
	public void GunsUseTheMagazineAndReloadFromSpareAmmo()
	{
		Play("GameController LootTheItem Rifle", "GameController LootTheItem RifleBullet", "GameController LootTheItem RifleBullet",
			"GameController Equip Rifle", "move FPSController 0 1 -40");
		var rifle = Weapon(ItemType.Rifle);
		// Looting two RifleBullet items leaves a full magazine of 10 and one spare magazine.
		Assert.Equal(10, rifle.bulletsInMag);
		Assert.Equal(1, rifle.bulletsMag);
		// Ten shots 0.6 s apart empty the magazine and bring the bear's health to zero or below,
		// down to -400 at most.
		for (int i = 0; i < 10; i++) Run("key A", "wait 0.6");
		Assert.InRange(Get<BotController>("BearBot").health, -400f, 0f);
		Run("wait 1");
		// A second later the magazine is refilled to 10 from the one spare, and one RifleBullet
		// item is still in the inventory.
		Assert.Equal(10, rifle.bulletsInMag);
		Assert.Equal(0, rifle.bulletsMag);
		Assert.Equal(1, Count(ItemType.RifleBullet));
	}

	[Fact]
	public void TheFlareGunLightsTheHitPointForAFewFrames()
	{
		Play("GameController LootTheItem Pistol", "GameController LootTheItem PistolBullet", "GameController Equip Pistol",
			"move FPSController 50 1 40", "FPSController SetFire true", "FPSController SetFire false");
		Assert.True(Game.weaponController.fireFlare.activeSelf);
		// Pressing and releasing fire puts the flare on the hit point, 7 units from the player
		// along z; the two positions are compared as printed text.
		Assert.Equal(new Vector3(50, 1, 47).ToString(), Game.weaponController.fireFlare.transform.position.ToString());
		Run("wait 0.2");
		// The flare is hidden again within 0.2 s.
		Assert.False(Game.weaponController.fireFlare.activeSelf);
	}

	[Fact]
	public void TheBowNocksPullsAndShootsAnArrow()
	{
		Play("GameController LootTheItem Bow", "GameController LootTheItem Arrow", "GameController LootTheItem Arrow",
			"GameController Equip Bow", "move FPSController 20 1 10", "FPSController SetFire true", "FPSController SetFire false");
		// The first press and release with arrows held nocks one: a clone of ArrowPrefab appears.
		Assert.NotNull(Host.Find("ArrowPrefab(Clone)"));
		// Holding fire for 1.1 s pulls the bow; releasing shoots, and 2 s later the rabbit is at
		// 60, the arrow object is gone and one of the two arrows is left.
		Run("FPSController SetFire true", "wait 1.1", "FPSController SetFire false", "wait 2");
		Assert.Equal(60, Get<BotController>("RabbitBot").health);
		Assert.Null(Host.Find("ArrowPrefab(Clone)"));
		Assert.Equal(1, Count(ItemType.Arrow));
	}

	[Fact]
	public void FishingCatchesOverWaterAndReelsInOnLand()
	{
		Play("GameController LootTheItem FishingPole", "GameController Equip FishingPole", "move FPSController 30 1 -5");
		var rod = Weapon(ItemType.FishingPole);
		// The catch chance is set to zero before the cast.
		rod.fishingChance = 0;
		Run("FPSController SetFire true", "FPSController SetFire false", "wait 1.1");
		// After casting over water the rod stays pulled and its tip collider is enabled.
		Assert.True(rod.bowIsPulled);
		Assert.True(rod.fishing.tipCollider.enabled);
		Run("wait 3");
		// The 3 s wait yields one fish.
		Assert.Equal(1, Count(ItemType.Fish));
		Run("move FPSController 0 1 -5", "FPSController SetFire true", "FPSController SetFire false", "wait 1.1");
		// Casting from land at (0, 1, -5) leaves the rod unpulled and catches nothing more.
		Assert.False(rod.bowIsPulled);
		Assert.Equal(1, Count(ItemType.Fish));
	}

	[Fact]
	public void TheBearBites()
	{
		Play("BalanceBar TryToTransform 1", "wait 1", "move FPSController 20 1 18.5", "key A", "wait 0.1");
		// In bear form the "key A" attack uses BearBite as its weapon type and takes the rabbit
		// down to between 70 and 85.
		Assert.Equal(ItemType.BearBite, Game.weaponController.currentWeaponType);
		Assert.InRange(Get<BotController>("RabbitBot").health, 70f, 85f);
	}
}
