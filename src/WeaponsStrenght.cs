/*
 * Tracks the current weapon's durability for the on-screen gauge and breaks a weapon once hits
 * wear it out. Breaking lowers the durability of the equipped weapon, leaving fists and bear bite
 * alone; at zero or below it records that weapon type and starts a one-second delay. Update
 * redraws the gauge every frame and, after the delay, resets the weapon's durability, swaps to
 * fists if it is still held and consumes the item. While a break is pending, further hits cost no
 * durability.
 */
using UnityEngine;

public class WeaponsStrenght : MonoBehaviour
{
	public float strenght = 10;
	public float strenghtMax = 10;
	public WeaponController WC;
	public ScreenItem screenItem;
    private bool breakPending = false;
    private float breakTimer = 0;
    private ItemType brokenWeapon;

	private static WeaponsStrenght _instance;

	public static WeaponsStrenght Instance
	{
		get
		{
			// Looked up on first use and kept for later calls.
			if (_instance == null)
			{
				_instance = FindObjectOfType<WeaponsStrenght>();
			}
			return _instance;
		}
	}
	
	public void Start()
	{
		if(WC == null)
		{
			WC = GetComponentInParent<WeaponController>();
		}
	}

	public void Breaking(int damage)
	{
        if (!breakPending)
        {
            if (GameController.Instance.weaponController.currentWeaponType != ItemType.Fists)
            {
                if (GameController.Instance.weaponController.currentWeaponType != ItemType.BearBite)
                {
                    // Each call takes the given amount off, so a weapon with durability 3 breaks
                    // on its third one-point hit.
                    GameController.Instance.weaponController.weapons[GameController.Instance.weaponController.currentWeaponId].Durability -= damage;
                    if (GameController.Instance.weaponController.weapons[GameController.Instance.weaponController.currentWeaponId].Durability <= 0)
                    {
                        breakPending = true;
                        breakTimer = 1;
                        brokenWeapon = GameController.Instance.weaponController.currentWeaponType;
                    }
                }

            }
        }

	}

	public void UpdateScreenImage()
	{
		// Fists, the bow and the fishing pole show a full bar with no text. Other weapons show
		// Durability/DurabilityMax, so 7 of 10 gives about 70% and a fill of 0.7.
		if (GameController.Instance.weaponController.currentWeaponType != ItemType.Fists && GameController.Instance.weaponController.currentWeaponType != ItemType.Bow
            && GameController.Instance.weaponController.currentWeaponType != ItemType.FishingPole)
		{
			screenItem.PercentText.text = (100* (GameController.Instance.weaponController.weapons [GameController.Instance.weaponController.currentWeaponId].Durability / GameController.Instance.weaponController.weapons [GameController.Instance.weaponController.currentWeaponId].DurabilityMax)).ToString()+"%";
			screenItem.FillArea.fillAmount = GameController.Instance.weaponController.weapons [GameController.Instance.weaponController.currentWeaponId].Durability / GameController.Instance.weaponController.weapons [GameController.Instance.weaponController.currentWeaponId].DurabilityMax;
		}
		else 
		{
			screenItem.PercentText.text = string.Empty;
			screenItem.FillArea.fillAmount = 1;
		}
	}

    void BreakWeapon(ItemType it)
    {
        // The weapon that broke is reset before the item is used up, so the slot is full again if
        // the same weapon type is equipped later; fists replace it only if it is still in hand.
        Weapon broken = GameController.Instance.weaponController.weapons[GameController.Instance.weaponController.GetNumber(it)];
        broken.Durability = broken.DurabilityMax;
        if (GameController.Instance.weaponController.currentWeaponType == it)
            GameController.Instance.Equip(ItemType.Fists);
        GameController.Instance.ConsumeItem(it);
        breakPending = false;
    }

    public void Update()
    {
        UpdateScreenImage();
        if (breakPending)
        {
            breakTimer -= Time.deltaTime;
            // breakTimer starts at 1 and must drop below zero, so the break lands just over a
            // second after the hit, possibly after a weapon swap, which BreakWeapon handles by
            // item type.
            if (breakTimer < 0)
            {
                BreakWeapon(brokenWeapon);
            }
        }
    }
}
