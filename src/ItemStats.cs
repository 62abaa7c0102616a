using UnityEngine;

/// <summary>
/// What the game knows of one item type; ItemsSetup reads it from Resources/Items.
/// </summary>
[System.Serializable]
public class ItemStats {
	public ItemType type;
	public string itemName;
	public Sprite inventoryItemSprite;
	public GameObject prefab;
	public buildMode buildMode;
	public ItemType bullettype;
}
