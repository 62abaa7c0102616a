using UnityEngine;

public class InventoryEquipped : Inventory {
	private static InventoryEquipped _instance;
	public static InventoryEquipped Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<InventoryEquipped>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Shows the equipped item in place of the one before.
	/// </summary>
	public void AddItem (InventoryItem item) {
		foreach (InventoryItem old in itemsDictionary.Values) {
			Destroy(old.gameObject);
		}
		itemsDictionary.Clear();
		item.transform.parent = gridLayoutGroup.transform;
		itemsDictionary.Add(item.type, item);
	}
}
