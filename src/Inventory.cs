using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// A panel of item cells, one per item type, laid out in gridLayoutGroup. The backpack, the hot
/// panel, the equipped panel and both sides of the box share it.
/// </summary>
public class Inventory : MonoBehaviour {
	public GridLayoutGroup gridLayoutGroup;
	public Dictionary<ItemType, InventoryItem> itemsDictionary = new Dictionary<ItemType, InventoryItem>();

	public void UpdateItemCount (ItemType type, int count) {
		if (count <= 0) {
			RemoveItem(type, true);
			return;
		}
		InventoryItem item;
		if (!itemsDictionary.TryGetValue(type, out item)) {
			item = new GameObject(type.ToString()).AddComponent<InventoryItem>();
			item.transform.parent = gridLayoutGroup.transform;
			item.type = type;
			item.parentInventory = this;
			itemsDictionary.Add(type, item);
		}
		item.SetCount(count);
	}

	/// <summary>
	/// Takes one unit, or all of them; the cell goes when none is left.
	/// </summary>
	public virtual void RemoveItem (ItemType type, bool all = false) {
		InventoryItem item;
		if (!itemsDictionary.TryGetValue(type, out item)) {
			return;
		}
		if (!all && item.count > 1) {
			item.SetCount(item.count - 1);
			return;
		}
		itemsDictionary.Remove(type);
		Destroy(item.gameObject);
	}

	public bool HaveItem (ItemType type) {
		return itemsDictionary.ContainsKey(type);
	}
}
