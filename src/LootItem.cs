using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Something the player can loot: each whatToLoot entry gives startCount[i] plus each unit up to
/// its count at P[i] percent. A box (doDestroyObject off) opens instead and holds up to MaxSize
/// kinds.
/// </summary>
public class LootItem : MonoBehaviour {
	public ItemType type;
	public bool IsMoneyTresure;
	public int money;
	public bool doDestroyObject = true;
	public bool IsWater;
	public List<CraftingIngredient> whatToLoot;
	public List<int> startCount;
	public List<int> P;
	public bool isFinite = true;
	public int MaxSize;
	public int CurrenSize;
}
