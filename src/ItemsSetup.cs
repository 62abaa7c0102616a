/*
 * Builds itemsDictionary once, in Awake, from the Items text resource. Other code reaches it
 * through Instance, which finds and caches the single ItemsSetup on first use.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Reads every item from Resources/Items: one line an item, fields split by ';' as
/// type;name[;food;healing;energy;fulness;oxygen;water]
/// [;clothes;slot;health;energy;warm;warm coefficient;bag slots][;build;mode][;gun;bullet type].
/// </summary>
public class ItemsSetup : MonoBehaviour {
	public Dictionary<ItemType, ItemStats> itemsDictionary = new Dictionary<ItemType, ItemStats>();

	private static ItemsSetup _instance;
	public static ItemsSetup Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<ItemsSetup>();
			}
			return _instance;
		}
	}

	private void Awake () {
		foreach (string line in Resources.Load<TextAsset>("Items").text.Split('\n')) {
			string[] f = line.Trim().Split(';');
			// A blank line trims to a single empty field and is skipped, as is any line starting
			// with '#'.
			if (f.Length < 2 || f[0].StartsWith("#")) {
				continue;
			}
			ItemStats item = new ItemStats();
			// Food and clothes lines replace the plain ItemStats with a subclass, while build and
			// gun lines set fields on the plain one. Type, name and sprite are then set for every
			// kind.
			if (f.Length > 2 && f[2] == "food") {
				item = new FoodStats { healingAmount = int.Parse(f[3]), energyAmount = int.Parse(f[4]), fulnessAmount = int.Parse(f[5]), oxygenAmount = int.Parse(f[6]), waterAmount = int.Parse(f[7]) };
			} else if (f.Length > 2 && f[2] == "clothes") {
				item = new ClothesStats { slot = (Slot)Enum.Parse(typeof(Slot), f[3]), AddHealth = int.Parse(f[4]), AddEnergy = int.Parse(f[5]), AddWarm = int.Parse(f[6]), WarmCoaf = float.Parse(f[7], System.Globalization.CultureInfo.InvariantCulture), BagSlotAdd = int.Parse(f[8]) };
			} else if (f.Length > 2 && f[2] == "build") {
				item.buildMode = (buildMode)Enum.Parse(typeof(buildMode), f[3]);
				item.prefab = Resources.Load<GameObject>("Prefabs/" + f[0]);
			} else if (f.Length > 2 && f[2] == "gun") {
				item.bullettype = GetType(f[3]);
			}
			item.type = GetType(f[0]);
			item.itemName = f[1];
			item.inventoryItemSprite = Resources.Load<Sprite>("Sprites/" + f[0]);
			// Assigning by index lets a later line for the same type replace an earlier one.
			itemsDictionary[item.type] = item;
		}
	}

	public ItemType GetType (string name) {
		return (ItemType)Enum.Parse(typeof(ItemType), name);
	}
}
