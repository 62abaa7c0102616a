/*
 * Checks looting, the storage box, crafting, cooking, eating, wearing, equipping and the cheats.
 * Most tests move the player next to a scene object with "move FPSController x y z" and wait 0.1 s
 * before pressing loot or cook, then read inventory counts through RecipesWindow.Have and the
 * stats in PlayerData. Loot amounts are made fixed by setting a LootItem's startCount and P lists
 * before the press.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ItemTests : GameTest
{
	[Fact]
	public void LootInRangeTakesEachEntryAndDestroysTheObject()
	{
		// The bush at (0, 1, 9) is in range after a 0.1 s wait, which shows the loot button.
		Play("move FPSController 0 1 9", "wait 0.1");
		Assert.True(Shown("btnLoot"));
		// Each entry starts from its own start count; the rest comes at P percent a unit.
		Get<LootItem>("Bush").startCount = new List<int> { 1, 2 };
		Run("GameController LootTheItem");
		// From start counts of 1 and 2, berries end between 1 and 3 and sticks at exactly 2; the
		// journal names the stick, the last entry taken.
		Assert.InRange(Count(ItemType.Berries), 1, 3);
		Assert.Equal(2, Count(ItemType.Stick));
		Assert.Equal("You picked up a Stick", Game.lootJournal.text.text);
		// Once each entry is taken the bush is removed and the loot button is hidden.
		Assert.Null(Host.Find("Bush"));
		Assert.False(Shown("btnLoot"));
	}

	[Fact]
	public void FullBackpackKeepsTheLoot()
	{
		// Only a held type is taken; the entry left keeps its own counts for the next press.
		Play("GameController LootTheItem Berries", "move FPSController 0 1 9", "wait 0.1");
		var bush = Get<LootItem>("Bush");
		bush.startCount = new List<int> { 3, 2 };
		bush.P = new List<int> { 0, 0 };
		// Making the max equal to the current size fills the backpack.
		Data.InventoryMaxSize = Data.InventorySize;
		Run("GameController LootTheItem");
		Assert.True(Game.inventoryIsFullInfo.activeSelf);
		Assert.NotNull(Host.Find("Bush"));
		// The press adds the 3 berries to the 1 held (4) and keeps the 2 sticks on the bush, shows
		// the full-backpack notice and leaves the bush.
		Assert.Equal(4, Count(ItemType.Berries));
		Data.InventoryMaxSize++;
		// With one free slot, the player leaves the bush's range and comes back before pressing
		// again; the 2 sticks are then taken and the bush removed.
		Run("move FPSController 0 1 0", "wait 0.1", "move FPSController 0 1 9", "wait 0.1", "GameController LootTheItem");
		Assert.Equal(2, Count(ItemType.Stick));
		Assert.Null(Host.Find("Bush"));
	}

	[Fact]
	public void WaterFishAndMoneyLoot()
	{
		Play("move FPSController 30 1 -10", "wait 0.1", "GameController LootTheItem", "GameController LootTheItem");
		// Each press at the spring gives one bottle, and the spring stays for more.
		Assert.Equal(2, Count(ItemType.Bottle));
		Assert.NotNull(Host.Find("Spring"));
		// A fish spot gives a fish one press in five; a miss leaves it for the next press.
		Run("move FPSController 30 1 10", "wait 0.1");
		int presses = 0;
		// The loop stops as soon as the fish spot is gone, or after 100 presses.
		while (Host.Find("FishSpot") != null && presses++ < 100)
			Run("GameController LootTheItem");
		Assert.Equal(1, Count(ItemType.Fish));
		Run("move FPSController -10 1 0", "wait 0.1", "GameController LootTheItem");
		// Looting the money at (-10, 1, 0) leaves the scores at 720.
		Assert.Equal(720, Game.scores);
	}

	[Fact]
	public void BoxMovesItemsAndWritesBackOnClose()
	{
		Play("move FPSController 10 1 0", "wait 0.1", "GameController LootTheItem");
		Assert.True(Game.boxpanel.activeSelf);
		// Opening the chest shows the box panel and pauses time; the chest holds 2 meat.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(2, BoxPack.Instance.itemsDictionary[ItemType.Meat].count);
		// Each click moves one unit from the box grid into the backpack: one meat and one rope.
		Run("BoxGrid/Meat OnClick", "BoxGrid/Rope OnClick");
		Assert.Equal(1, Count(ItemType.Meat));
		Assert.Equal(1, Count(ItemType.Rope));
		// Sending the rope back leaves none in the backpack, while clicking fists leaves them at
		// 1.
		Run("BoxBackpackGrid/Rope OnClick", "BoxBackpackGrid/Fists OnClick");
		Assert.Equal(1, Count(ItemType.Fists));
		Assert.Equal(0, Count(ItemType.Rope));
		Run("GameController poot2backpack", "FPSController CloseInventory");
		var chest = Get<LootItem>("Chest").whatToLoot;
		// On close the chest's list is written back as 1 meat and 1 rope, the panel is hidden and
		// time runs again.
		Assert.Equal(new[] { ItemType.Meat, ItemType.Rope }, chest.ConvertAll(i => i.type));
		Assert.Equal(new[] { 1, 1 }, chest.ConvertAll(i => i.count));
		Assert.False(Game.boxpanel.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CraftUsesTheIngredientsThroughTheRecipeWindow()
	{
		Play("GameController LootTheItem Stick", "GameController LootTheItem Stick", "GameController LootTheItem Stone");
		// With 2 sticks but 1 stone the axe recipe is drawn at half alpha; a second stone brings
		// it to full.
		Assert.Equal(0.5f, Get<UnityEngine.UI.Image>("RecipeAxe").color.a);
		Run("GameController LootTheItem Stone", "RecipeAxe OnClick");
		Assert.Equal(1f, Get<UnityEngine.UI.Image>("RecipeAxe").color.a);
		Assert.Equal("Axe: Stick 2/2 Stone 2/2", RecipeDetails.Instance.countText.text);
		// The second craft makes nothing, as the first used both sticks and both stones; the
		// counts read 0/2.
		Run("RecipeDetails Craft", "RecipeDetails Craft");
		Assert.Equal(1, Count(ItemType.Axe));
		Assert.Equal(0, Count(ItemType.Stick));
		Assert.Equal("Axe: Stick 0/2 Stone 0/2", RecipeDetails.Instance.countText.text);
	}

	[Fact]
	public void CraftWithAFullBackpackUsesNothing()
	{
		Play("GameController LootTheItem Wood", "GameController LootTheItem Wood", "GameController LootTheItem Wood");
		// With a full backpack and 3 wood, the club is not crafted and no wood is used.
		Data.InventoryMaxSize = Data.InventorySize;
		Run("GameController CraftItem RecipeClub");
		Assert.Equal(3, Count(ItemType.Wood));
		Assert.Equal(0, Count(ItemType.Club));
	}

	[Fact]
	public void CookAtTheCampfire()
	{
		// Cooking away from the campfire turns no meat into fried meat.
		Play("GameController LootTheItem Meat", "GameController Cook");
		Assert.Equal(0, Count(ItemType.FriedMeat));
		Run("move FPSController -10 1 10", "wait 0.1");
		Assert.True(Shown("CookButton"));
		// Near the campfire at (-10, 1, 10) the cook button is shown, and cooking swaps the meat
		// for fried meat; leaving its range clears canCook.
		Run("GameController Cook");
		Assert.Equal(1, Count(ItemType.FriedMeat));
		Assert.Equal(0, Count(ItemType.Meat));
		Run("move FPSController 0 1 0", "wait 0.1");
		Assert.False(Game.canCook);
	}

	[Fact]
	public void EatChangesStatsWithinTheirMax()
	{
		Play("GameController LootTheItem FriedMeat", "GameController LootTheItem AntiRad");
		Data.healthCurrent = 95;
		Data.fulnessCurrent = 50;
		Data.warmcurrent = 60;
		Run("GameController Eat FriedMeat", "GameController Eat AntiRad", "GameController Eat FriedMeat");
		// Health stops at its max of 100 although it started at 95; fulness rises by 40 from 50
		// and warmth by 25 from 60, each checked within 0.1 below.
		Assert.Equal(100, Data.healthCurrent);
		Assert.InRange(Data.fulnessCurrent, 89.9f, 90f);
		Assert.InRange(Data.warmcurrent, 84.9f, 85f);
		// Only one fried meat was looted and the backpack ends with none.
		Assert.Equal(0, Count(ItemType.FriedMeat));
		Run("BalanceBar TryToTransform 1", "wait 1", "GameController Eat FriedMeat");
		// In bear form, eating fried meat brings fulness to 100.
		Assert.InRange(Data.fulnessCurrent, 99.9f, 100f);
	}

	[Fact]
	public void WearFillsTheSlotOnce()
	{
		Play("GameController LootTheItem ClothShirt", "GameController LootTheItem YBody", "GameController Wear ClothShirt");
		Assert.Equal(ItemType.ClothShirt, Game.Body.Type);
		Assert.Equal("ClothShirt", Game.Body.SlotImage.sprite.name);
		// The shirt takes the body slot, shows its sprite and raises warmth max to 110.
		Assert.Equal(110, Data.warmMax);
		Run("GameController Wear YBody");
		// Wearing YBody with the slot taken keeps the shirt on, leaves YBody in the inventory and
		// leaves health max at 100.
		Assert.Equal(ItemType.ClothShirt, Game.Body.Type);
		Assert.Equal(1, Count(ItemType.YBody));
		Assert.Equal(100, Data.healthMax);
	}

	[Fact]
	public void EquipPutsTheWeaponInHand()
	{
		Play("GameController LootTheItem Axe", "GameController Equip Axe");
		Assert.Equal(ItemType.Axe, Game.weaponController.currentWeaponType);
		Assert.True(InventoryEquipped.Instance.HaveItem(ItemType.Axe));
		Assert.Equal("Axe", WeaponsStrenght.Instance.screenItem.ToolImage.sprite.name);
		Assert.Equal(ItemType.Axe, Game.forms[0].weapon);
		// A melee weapon shows no weapon stats text.
		Assert.False(Data.WeaponStats.enabled);
		Run("GameController LootTheItem Rifle", "GameController LootTheItem RifleBullet", "GameController Equip Rifle");
		Assert.True(Data.WeaponStats.enabled);
		// Equipping the rifle with one RifleBullet looted shows the stats as "10/0".
		Assert.Equal("10/0", Data.WeaponStats.text);
	}

	[Fact]
	public void CheatsGiveItemsAndScores()
	{
		Play("GameController AddItems", "key P", "wait 0.1");
		Assert.Equal(1, Count(ItemType.well));
		Assert.Equal(1, Count(ItemType.Knife));
		// The cheat lines add a well and a knife and raise the scores to 1000520.
		Assert.Equal(1000520, Game.scores);
	}
}
