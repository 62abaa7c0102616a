/// <summary>
/// An item type paired with a count, used by recipes and loot.
/// </summary>
[System.Serializable]
public class CraftingIngredient {
	public ItemType type;
	public int count;
}
