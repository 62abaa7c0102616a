/*
 * The hot panel's inventory, adding only a cached Instance found on first access.
 */
using UnityEngine;

public class InventoryHotPanel : Inventory {
	private static InventoryHotPanel _instance;
	public static InventoryHotPanel Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<InventoryHotPanel>();
			}
			return _instance;
		}
	}
}
