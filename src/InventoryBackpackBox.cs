/*
 * Holds the backpack's cells as shown on the box panel. Instance finds the single component on
 * first use and caches it.
 */
using UnityEngine;

public class InventoryBackpackBox : Inventory {
	private static InventoryBackpackBox _instance;
	public static InventoryBackpackBox Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<InventoryBackpackBox>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Mirrors the backpack beside the open box.
	/// </summary>
	public void GatherAllitem () {
		// The keys are copied first, because removing entries while enumerating the dictionary
		// would throw.
		foreach (ItemType type in new System.Collections.Generic.List<ItemType>(itemsDictionary.Keys)) {
			if (!InventoryBackpack.Instance.HaveItem(type)) {
				RemoveItem(type, true);
			}
		}
		foreach (InventoryItem item in InventoryBackpack.Instance.itemsDictionary.Values) {
			UpdateItemCount(item.type, item.count);
		}
	}
}
