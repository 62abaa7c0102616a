using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// The player's stats, backpack size and game state. Warmth falls faster the lower
/// WarmResistance is (999999 outside a radiation zone).
/// </summary>
public class PlayerData : MonoBehaviour {
	public float healthCurrent = 100, healthMax = 100, lastHealth = 100;
	public float energyCurrent = 100, energyMax = 100;
	public float fulnessCurrent = 100, fulnessMax = 100;
	public float warmcurrent = 100, warmMax = 100;
	public float WarmResistance = 999999f;
	public float WarmCoaf = 1f;
	public float fulnessFall = 0.05f;
	public float healthFall = 1f;
	public int InventorySize;
	public int InventoryMaxSize = 20;
	public int[] counterGathered = new int[(int)System.Enum.GetValues(typeof(ItemType)).Cast<ItemType>().Max() + 1];
	public GameState gameState;
	public Text WeaponStats;
	public int numberofweapon;
	public ItemType typeofitem;

	public void UpdateStats () {
		fulnessCurrent = Mathf.Max(0, fulnessCurrent - fulnessFall * Time.fixedDeltaTime);
		warmcurrent = Mathf.Max(0, warmcurrent - Time.fixedDeltaTime * WarmCoaf / WarmResistance);
		if (fulnessCurrent <= 0 || warmcurrent <= 0) {
			healthCurrent -= healthFall * Time.fixedDeltaTime;
		}
		PlayerController player = GameController.Instance.playerController;
		if (healthCurrent <= 0 && player.isActive) {
			player.Die();
		}
	}

	private void Update () {
		if (WeaponStats.enabled) {
			Weapon weapon = GameController.Instance.weaponController.weapons[numberofweapon];
			WeaponStats.text = weapon.bulletsInMag + "/" + weapon.bulletsMag;
		}
	}

	public void ChangeStats (int health, int energy, int fulness, int oxygen, int water) {
		// The game keeps no oxygen or water stat; food that gives them changes nothing more.
		healthCurrent = Mathf.Clamp(healthCurrent + health, 0, healthMax);
		lastHealth = healthCurrent;
		ChangeEnergy(energy);
		fulnessCurrent = Mathf.Clamp(fulnessCurrent + fulness, 0, fulnessMax);
	}

	public void ChangeEnergy (float energy) {
		energyCurrent = Mathf.Clamp(energyCurrent + energy, 0, energyMax);
	}

	public void ChangeMaxStats (int health, int energy, int warm, float warmCoaf, int bagSlots) {
		healthMax += health;
		energyMax += energy;
		warmMax += warm;
		WarmCoaf *= warmCoaf;
		InventoryMaxSize += bagSlots;
	}
}
