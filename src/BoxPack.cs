using UnityEngine;

/// <summary>
/// The open box's side of the box panel: what its loot holds, in at most MaxSize kinds.
/// </summary>
public class BoxPack : Inventory {
	public LootItem loot;
	public int MaxSize;
	public int CurrentSize;

	private static BoxPack _instance;
	public static BoxPack Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<BoxPack>();
			}
			return _instance;
		}
	}

	public void UpdateItemCount (ItemType[] types, int[] counts) {
		for (int i = 0; i < types.Length; i++) {
			UpdateItemCount(types[i], counts[i]);
		}
		CurrentSize = itemsDictionary.Count;
	}

	public override void RemoveItem (ItemType type, bool all = false) {
		base.RemoveItem(type, all);
		CurrentSize = itemsDictionary.Count;
	}
}
