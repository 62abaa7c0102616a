using UnityEngine;

public class InventoryBackpack : Inventory {
	private static InventoryBackpack _instance;
	public static InventoryBackpack Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<InventoryBackpack>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// When the last unit goes, the type gives back its backpack slot.
	/// </summary>
	public override void RemoveItem (ItemType type, bool all = false) {
		bool had = HaveItem(type);
		base.RemoveItem(type, all);
		if (had && !HaveItem(type)) {
			GameController.Instance.playerData.InventorySize--;
		}
	}
}
