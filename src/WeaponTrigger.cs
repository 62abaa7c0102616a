/*
 * Deals melee hits when the controller's melee trigger touches an animal or a tree, using the
 * current weapon's stats. Each hit costs one durability point through WeaponsStrenght, closes the
 * trigger and marks the swing done, so a swing stops registering after its first hit. The trigger
 * is also closed half a second after this component is enabled.
 */
using UnityEngine;
using System.Collections;

public class WeaponTrigger : MonoBehaviour {

	private WeaponController weaponController;
	// Use this for initialization
	void Start () 
	{
		weaponController = GameController.Instance.weaponController;
	}
	
	void OnEnable()
	{
		// Whenever this component is enabled, the melee trigger is closed half a second later.
		StartCoroutine(AutoDisable());
	}
	
	private IEnumerator AutoDisable()
	{
		yield return new WaitForSeconds(0.5f);
		weaponController.meleeTrigger.enabled = false;
	}
	
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Animal")
		{

			WeaponsStrenght.Instance.Breaking(1);
			weaponController.meleeTrigger.enabled = false;

			BotController bot = other.GetComponent<BotController>();
			if(bot!=null)
			{
				// Damage rolls between half and full weapon damage.
				float damage = Random.Range(weaponController.weapons[weaponController.currentWeaponId].damage/2, weaponController.weapons[weaponController.currentWeaponId].damage);
				bot.GetHit(damage);
			}
			weaponController.meleeTrigger.enabled = false;
			weaponController.weapons[weaponController.currentWeaponId].swingDone = true;
		}
        else if (other.tag == "Tree")
        {
            TreeController tree = other.GetComponentInParent<TreeController>();

			WeaponsStrenght.Instance.Breaking(1);

            // In bear form and on water trees the tree takes no damage, though the weapon still
            // wears. Otherwise damage is baseDamage × (ArmorClassW × ResourcesCoafW + ArmorClassS
            // × ResourcesCoafS); baseDamage 10, coefficients 1 and 0.5 and armor 1 and 0 give 10.
            if (GameController.Instance.balanceBar.currentType != PolymorphType.Bear){
            if (!tree.isWater){
                float damageW = weaponController.weapons[weaponController.currentWeaponId].baseDamage * weaponController.weapons[weaponController.currentWeaponId].ResourcesCoafW;
                float damageS = weaponController.weapons[weaponController.currentWeaponId].baseDamage * weaponController.weapons[weaponController.currentWeaponId].ResourcesCoafS;

                float dam = tree.ArmorClassW * damageW + tree.ArmorClassS * damageS;

                tree.ChangeHealth(-dam);
            }
        }
			weaponController.meleeTrigger.enabled = false;
			weaponController.weapons[weaponController.currentWeaponId].swingDone = true;
        }
	}
}
