/*
 * Pairs an equipment slot's Image with its item type, with no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmoryItemSprite : MonoBehaviour {
	public Image SlotImage;
	public ItemType Type;
}
