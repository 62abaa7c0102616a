using UnityEngine;

/// <summary>
/// A tree or stone: cutting it shows its health; at none left the player gets its resource.
/// </summary>
public class TreeController : MonoBehaviour {
	public bool isWater;
	public float ArmorClassW = 1;
	public float ArmorClassS;
	public float health = 100;
	public float healthMax = 100;
	public ItemType resource = ItemType.Wood;
	public int resourceCount = 3;

	public void ChangeHealth (float delta) {
		GameController gc = GameController.Instance;
		health += delta;
		gc.healthBarForResources.Show(health, healthMax);
		if (ArmorClassW >= ArmorClassS) {
			gc.soundWoodCut.Play();
		} else {
			gc.soundStoneCut.Play();
		}
		if (health <= 0) {
			gc.LootTheItem(resource, resourceCount);
			Destroy(gameObject);
		}
	}
}
