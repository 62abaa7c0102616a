using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cell of an inventory panel. It shows its count; a press moves one unit between the box and
/// the backpack while the box panel is open.
/// </summary>
public class InventoryItem : MonoBehaviour {
	public ItemType type;
	public int count;
	public Inventory parentInventory;
	public Text countText;

	public void SetCount (int c) {
		count = c;
		if (countText == null) {
			countText = gameObject.AddComponent<Text>();
		}
		countText.text = count.ToString();
	}

	public void OnClick () {
		GameController gc = GameController.Instance;
		if (parentInventory == BoxPack.Instance) {
			gc.LootTheItem(type);
			if (gc.canloot) {
				BoxPack.Instance.RemoveItem(type);
				InventoryBackpackBox.Instance.GatherAllitem();
			}
		} else if (parentInventory == InventoryBackpackBox.Instance) {
			BoxPack box = BoxPack.Instance;
			if ((box.HaveItem(type) || box.CurrentSize < box.MaxSize) && gc.ConsumeItem(type)) {
				box.UpdateItemCount(new ItemType[] { type }, new int[] { box.HaveItem(type) ? box.itemsDictionary[type].count + 1 : 1 });
				InventoryBackpackBox.Instance.GatherAllitem();
			}
		}
	}
}
