/*
 * Holds the weapon list for the player or a bot and routes input to whichever weapon is current.
 * While SetFire has the fire flag on, Update calls Fire each frame; turning it off calls
 * ReleaseBow, which finishes a drawn bow or rod. In bear form both go to the last weapon in the
 * array instead of the current one. Switching by item type finds the array index, loads spare ammo
 * from the backpack, records the choice in playerData and shows the weapon. Trigger contacts with
 * loot, ropes, campfires and radiation are passed on to GameController.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class WeaponController : MonoBehaviour 
{
	public GameController gameController;
	public GameObject inventoryPanel;
    public GameObject playingPanel;
    public GameObject BoxPanel;
	public bool isAttacking;
	public bool isBot;
	public Weapon[] weapons;
	public int defaultWeaponId;
	public Transform arm;
	public Transform armRotator;
	
	public int currentWeaponId;
	public ItemType currentWeaponType;
	public bool isFire;
	
	public GameObject fireFlare;
	
	public Collider meleeTrigger;

	
	void Awake()
	{
		if(!isBot)
		{
			foreach(Weapon weapon in weapons)
			{
				// Weapons read this controller back for the melee trigger and the flare; every
				// weapon model starts hidden until one is chosen.
				weapon.wp=this;
				if(weapon.weaponObject!=null)
				{
					weapon.weaponObject.SetActive(false);
				}
			}
		}
	}

	// Use this for initialization
	void Start () 
	{
		if(!isBot)
		{
			fireFlare = GameObject.Find("GlobalFire");
			fireFlare.SetActive(false);
			// Slot 4 is the weapon that moves the shared GlobalFire object to where its shots
			// land, so the array needs at least five entries.
			weapons[4].isFlare = true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isFire)
			Fire();
	}
	
	public void SetFire(bool on)
	{
		isFire = on;

		if(!on)
		{
			// Bear form uses the last array slot. It is marked active here because Weapon.Fire
			// ignores inactive weapons, and bear form never switches to that slot.
			if(GameController.Instance.balanceBar.currentType == PolymorphType.Bear)
			{
				weapons[weapons.Length-1].isActive = true;
				weapons[weapons.Length-1].ReleaseBow();
			}
			else
			{
				weapons[currentWeaponId].ReleaseBow();
			}
		}
	}
	
	public void Fire()
	{
		if(GameController.Instance.balanceBar.currentType == PolymorphType.Bear)
		{
			weapons[weapons.Length-1].Fire();
		}
		else
		{
			weapons[currentWeaponId].Fire();
		}
	}

	public void AimArmAt(Vector3 target)
	{
		arm.LookAt(target);
		float x = arm.rotation.eulerAngles.x;
		float y = arm.rotation.eulerAngles.y;
		arm.rotation = Quaternion.Euler (new Vector3 (x, y, 0));
	}

	public void SwitchMeleeTrigger(bool on)
	{
		meleeTrigger.enabled = on;
	}

	public void ChangeWeaponTo(ItemType type)
	{
		int i;
		// On no match the loop leaves i equal to the count, which the check below treats as not
		// found; with duplicates the first match wins.
		for(i=0;i<weapons.Count();i++)
		{
			if(weapons[i].itemType == type)
				break;
		}
		if(i<weapons.Count())
		{
			ItemStats it = ItemsSetup.Instance.itemsDictionary[type];
            // Only guns and bows use ammo, so only they load the backpack count and show the
            // weapon stats panel.
            if (weapons[i].weaponType == WeaponType.Gun || weapons[i].weaponType == WeaponType.Bow)
            {
			SetBullet(it.bullettype, i);
			GameController.Instance.playerData.WeaponStats.enabled = true;
            }else {

                GameController.Instance.playerData.WeaponStats.enabled = false;
            }


			Settype(type);
			SetNumber(i);
			// The index overload hides the previous weapon, shows the new one and, for the player,
			// closes the inventory.
			ChangeWeaponTo(i);
			
			currentWeaponType = type;
		}
	}
	/// <summary>
	/// Refreshes the spare magazine count of every gun and bow from the backpack.
	/// </summary>
	public void UpdateBullet(){
		for(int i=0;i<weapons.Count();i++){
			if (weapons[i].weaponType == WeaponType.Gun || weapons[i].weaponType == WeaponType.Bow) {
				ItemStats it = ItemsSetup.Instance.itemsDictionary[weapons[i].itemType];
				SetBullet (it.bullettype, i);
			}
		}
	}

	/// <summary>
	/// Returns weapons.Length when the type isn't in the array, so any caller indexing with the
	/// result needs the type to be present.
	/// </summary>
	public int GetNumber(ItemType type){
		int i;
		for(i=0;i<weapons.Count();i++)
		{
			if(weapons[i].itemType == type)
				break;
		}
		return i;
	}

	/// <summary>
	/// Spare magazines equal the backpack count of the ammo item, or zero if it is absent; an empty
	/// weapon is reloaded at once, which uses one of those spares.
	/// </summary>
	public void SetBullet(ItemType type, int i){

		if(InventoryBackpack.Instance.itemsDictionary.ContainsKey (type))
		{
			weapons[i].bulletsMag = InventoryBackpack.Instance.itemsDictionary[type].count;
		}
		else {weapons[i].bulletsMag = 0;}
		if (weapons [i].bulletsInMag == 0) {
			weapons[i].WeaponRechargeNow();
		}
	}

	public void SetNumber(int i){

		GameController.Instance.playerData.numberofweapon = i;
	}

	public void Settype(ItemType type){
		
		GameController.Instance.playerData.typeofitem = type;
	}
	
	public void ChangeWeaponTo(int id)
	{
		weapons[currentWeaponId].SetActive(false);
		weapons[id].SetActive(true);
		
		if(weapons[id].weaponType == WeaponType.Melee)
		{
			// meleeTrigger must be a BoxCollider. Its length becomes attackDistance with the
			// centre at (attackDistance-1)/2, so it spans z from -0.5 to attackDistance-0.5; with
			// 3 that is -0.5 to 2.5.
			BoxCollider box = meleeTrigger as BoxCollider;
			Vector3 size = new Vector3(box.size.x, box.size.y, weapons[id].attackDistance);
			box.size = size;
			
			size.Set(0,0, (weapons[id].attackDistance-1)/2);
			box.center = size;
		}
		
		currentWeaponId = id;

		if(!isBot)
		{
			CloseInventory();
		}
	}
	
	public void CloseInventory()
	{
		// Whichever panel is open is closed and the game unpaused; the joystick is shown in every
		// case.
		if(inventoryPanel.activeSelf)
		{

			playingPanel.SetActive(true);
			inventoryPanel.SetActive(false);
			gameController.SetPause(false);
		}

        if (BoxPanel.activeSelf)
        {
            playingPanel.SetActive(true);
            BoxPanel.SetActive(false);
            gameController.SetPause(false);
        }

        GameController.Instance.ShowJOY();

    }
	public void ChangeWeaponToZERO()
	{
		for(int i=0;i<weapons.Length;i++)
		{
			weapons[i].SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Entering a zone calls the matching GameController handler with true, and OnTriggerExit calls
	/// it with false.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Animal")
		{
			BotController bot = other.GetComponent<BotController>();
		}
		else if(other.tag=="Loot")
		{
			gameController.ProcessLoot(other, true);
		}
		else if(other.tag=="TravelRock")
		{
			gameController.ProcessRope(other, true);
		}
		else if(other.tag=="TravelRope")
		{
			gameController.ProcessTravel(other, true);
		}
		else if(other.tag=="Campfire")
		{
			gameController.CookButton.SetActive(gameController.canCook = true);
		}
		else if(other.tag=="Radiation")
		{
			gameController.ProcessRadiation(other, true);
		}

		// Hitting a tree mutes the fist sound in slot 0 for 0.8 seconds.
		if(other.tag=="Tree")
		{
			weapons[0].GetComponent <AudioSource>().volume =0;
			StartCoroutine (returnFistSound());
		}
	}
	public void OnTriggerExit(Collider other)
	{
		if(other.tag=="Loot")
		{
			gameController.ProcessLoot(other, false);
		}
		else if(other.tag=="TravelRock")
		{
			gameController.ProcessRope(other, false);
		}
		else if(other.tag=="TravelRope")
		{
			gameController.ProcessTravel(other, false);
		}
		else if(other.tag=="Campfire")
		{
			gameController.CookButton.SetActive(gameController.canCook = false);
		}
		else if(other.tag=="Radiation")
		{
			gameController.ProcessRadiation(other, false);
		}
	}


	 IEnumerator returnFistSound()
	{
		yield return new WaitForSeconds (0.8f);
		weapons[0].GetComponent <AudioSource>().volume =1;
	}
}
