/*
 * Runs one player or bot weapon: gun, melee, bow or fishing rod. Fire and ReleaseBow start the
 * FireAction coroutine, which branches on weaponType. Update counts down the timers that
 * FireAction sets: the swing timer drives the controller's isAttacking flag and melee trigger, the
 * pull timer sets bowIsPulled, and the fishing timer decides a catch. Ammo is split between
 * bulletsInMag, the loaded rounds, and bulletsMag, the spare magazines, which WeaponRecharge or
 * WeaponRechargeNow turn into loaded rounds. canFire blocks a new shot while a coroutine waits,
 * and the player position saved in LateUpdate lets the next Update cancel fishing on movement.
 */
using UnityEngine;
using System.Collections;

public class Weapon : MonoBehaviour {
	public ItemType itemType;
	//fishing
	public Fishing fishing;
	/// <summary>
	/// Seconds the line must stay in water before the catch roll; fishTimer counts down from it in
	/// Update.
	/// </summary>
	public float fishTime = 20.0f;
	public float fishTimer;
	public bool fishIsCaught;
	/// <summary>
	/// A catch happens when Random.value is above this, so 0.2 gives roughly an 80% catch chance
	/// per wait.
	/// </summary>
	public float fishingChance = 0.2f;

	public Transform arrowPlace;
	public Object arrowPrefab;
	public GameObject arrowObject;
	public Arrow arrow;
	/// <summary>
	/// Counts down after a bow draw or a rod cast; reaching zero sets bowIsPulled, which the bow
	/// and the fishing rod both use.
	/// </summary>
	private float bowPullTimer;
	public float bowPullTime = 1.0f;
	public bool bowIsPulled;

	private float swingTimer;
	public string[] animationStrings = new string[] { "punch", "attack1", "attack2","attackSpear"};
	public float swingTime = 1.0f;
	public bool swingDone = true;

	public bool isBot = false;


	public bool hasSound = false;
	public bool isActive = false;

	public string weaponName;
	public int baseDamage;
	public float Durability;
	public float DurabilityMax;
	public float damage;

	/// <summary>
	/// DamageCoaf scales baseDamage into damage in Start; ResourcesCoafW and ResourcesCoafS are
	/// read by WeaponTrigger for the two tree armor classes.
	/// </summary>
	public float DamageCoaf;
	public float ResourcesCoafW;
	public float ResourcesCoafS;

	/// <summary>
	/// bulletsInMag is the loaded count, bulletsMag the number of spare magazines set from the
	/// backpack count by WeaponController.SetBullet, and bulletsMagSize the load of one magazine.
	/// </summary>
	public int bulletsInMag;
	public int bulletsMag;
	public int bulletsMagSize;
	public float shootDelay;
	public float rechargeDelay;

	public GameObject weaponObject;
	public bool canFire = true;
	/// <summary>
	/// For melee, the energy a swing costs; a swing needs strictly more energy than this.
	/// </summary>
	public int weight = 10;
	private AudioSource sound;
	public AudioClip soundFire;
	public AudioClip soundRecharge;
	public float soundVolume = 1.0f;

	public WeaponType weaponType;

	public float weaponGranade_force;
	public float weaponGranade_forceH;
	public float weaponGranade_rotation;
	public GameObject bulletPrefab;

	public float attackDistance = 100;
	public bool isFlare;
	public WeaponController wp;

	public PlayerController playerController;

	/// <summary>
	/// Counted in Update frames, not seconds: a flare hit sets it to 10, and the flare object hides
	/// once it reaches zero.
	/// </summary>
	private int flareTime = 0;

	/// <summary>
	/// Largest random shift on each axis of a gun ray's origin; 0 gives a straight shot from the
	/// muzzle.
	/// </summary>
	public float OFFSET;
	public bool recharging = false;

	//MINIGUN
	public bool isMiniGun;
	public Transform MiniGun_gun;
	public float MiniGun_speed;

	/// <summary>
	/// Barrel spin in degrees per frame: each shot adds 1.75, and Update takes off 1.5% per frame
	/// and caps it at MiniGun_speed.
	/// </summary>
	private float _minigunSpin;

	public bool fireBall;
	public GameObject fireP;
	private float _fireBallTimer;
	/// <summary>
	/// How long the muzzle fire object stays visible after a shot.
	/// </summary>
	private float _fireBallTime = 0.1f;

	public Animator animator;
	public AnimationType animationType;

	public Rigidbody playerRbody;
	/// <summary>
	/// Player position saved in LateUpdate and compared in the next Update to notice movement while
	/// fishing.
	/// </summary>
	private Vector3 oldpos;

	private void Start () 
	{
		// damage is set once here, so later changes to baseDamage or DamageCoaf don't reach it.
		damage = baseDamage * DamageCoaf;
		sound = GetComponent<AudioSource> ();

		// Bots skip the player lookups below, so playerController stays unset for them.
		wp = GetComponentInParent<WeaponController>();
		if(!isBot)
		{
			if(wp!=null)
			{
				playerController = wp.GetComponent<PlayerController>();
			}
			// A bow with no arrow prefab set in the inspector loads it from Resources.
			if(weaponType == WeaponType.Bow && arrowPrefab == null)
			{
				arrowPrefab = Resources.Load("Prefabs/ArrowPrefab");
			}
			
			// The rod takes its Rigidbody from the player, so this needs wp and the
			// PlayerController found above.
			if(weaponType == WeaponType.FishingRod && playerRbody==null)
			{
				playerRbody = playerController.GetComponent<Rigidbody>();
			}
		}
		
	}

	public void SetActive(bool on)
	{
		if(on)
		{
			isActive = true;

			if(animator!=null && animator.gameObject.activeInHierarchy)
			{
				animator.SetTrigger("ChangeWeapon");
				// The Pose float is the animationType index; bows and rods use the next value up
				// for their released pose.
				animator.SetFloat("Pose",(int)animationType);
			}
		}
		else
		{
			isActive = false;
		}
		if(weaponObject != null)
		{
			weaponObject.SetActive(on);
		}
	}

	public void Fire()
	{
		// canFire keeps a second FireAction from starting while one is still waiting on its delay.
		if(isActive && gameObject.activeInHierarchy && canFire)
			StartCoroutine("FireAction");
	}

	/// <summary>
	/// The weapon-type blocks are checked one after another rather than as one chain. For bots the
	/// isBot block fires on every call whatever the type and magazine count, with only shootDelay
	/// between shots.
	/// </summary>
	private IEnumerator FireAction()
	{


		// A gun shot uses one loaded round. When the last one goes, the reload coroutine starts
		// instead of re-enabling firing, so canFire stays false until it finishes.
		if(bulletsInMag > 0 && weaponType == WeaponType.Gun)
		{
			canFire = false;
			if(fireBall){
				_fireBallTimer = _fireBallTime;
				fireP.transform.Rotate(0, 0, Random.Range(0, 180));
				fireP.SetActive(true);
			}

			if(hasSound)
			{
				sound.clip = soundFire;
				sound.volume = soundVolume;
				sound.Play();
			}
			FireType();

				bulletsInMag -=1;


			yield return new WaitForSeconds(shootDelay);
			if(bulletsInMag == 0)
				StartCoroutine("WeaponRecharge");
			else
				canFire = true;
		}

		if(isBot)
		{

			canFire = false;
			if(hasSound)
			{
				sound.clip = soundFire;
				sound.volume = soundVolume;
				sound.Play();
			}
			FireType();
			yield return new WaitForSeconds(shootDelay);
			canFire = true;
		}

		else if(weaponType == WeaponType.Melee)
			if(playerController.playerData.energyCurrent>weight)
		{

			canFire = false;
			if(hasSound)
			{
				sound.clip = soundFire;
				sound.volume = soundVolume;
				sound.Play();
			}
			FireType();

			playerController.playerData.ChangeEnergy(-weight);
			yield return new WaitForSeconds(shootDelay);
			canFire = true;
		}

		// The bow takes two calls: the first spawns an arrow at arrowPlace and starts the pull
		// timer, and once Update marks the bow pulled, the next call, usually through ReleaseBow,
		// shoots it.
		if(weaponType == WeaponType.Bow && bulletsInMag > 0)
		{
			if(bowIsPulled)
			{
				arrow.Shoot();
				bowIsPulled = false;
	
				if(hasSound)
				{
					sound.clip = soundFire;
					sound.volume = soundVolume;
					sound.Play();
				}
				//ANIMATION
				if(animator!=null)
				{
					AttackTrigger(itemType);
					animator.SetFloat("Pose",(int)animationType + 1);
				}
					bulletsInMag -=1;
	
				yield return new WaitForSeconds(shootDelay);
				if(bulletsInMag == 0)
					StartCoroutine("WeaponRecharge");
				else
					canFire = true;
			}
			else
			{
				// The arrow is parented to arrowPlace and zeroed locally so it rides on the bow
				// while being drawn.
				arrowObject = Instantiate(arrowPrefab, arrowPlace.position, arrowPlace.rotation) as GameObject;
				arrowObject.transform.parent = arrowPlace;
				arrowObject.transform.localPosition = Vector3.zero;
				arrowObject.transform.localRotation = Quaternion.identity;


				//NEW
				arrow = arrowObject.GetComponentInChildren<Arrow>();

				// canFire stays false through the draw and returns only after the shot's delay.
				canFire = false;
				if(hasSound)
				{
					sound.clip = soundFire;
					sound.volume = soundVolume;
					sound.Play();
				}

				//ANIMATION
				if(animator!=null)
				{
					AttackTrigger(itemType);
					animator.SetFloat("Pose",(int)animationType);
				}

				bowPullTimer = bowPullTime;
			}
		}


		//FISHING ROD
		if(weaponType == WeaponType.FishingRod)
		{
			// The rod also takes two calls: a cast turns on the fishing tip collider and starts
			// the pull timer, and a reel-in gives a fish if one was caught and turns the collider
			// off.
			if(bowIsPulled)
			{
				if(fishIsCaught)
				{
					GameController.Instance.LootTheItem(ItemType.Fish);
					fishIsCaught = false;
				}
				bowIsPulled = false;
				
				if(hasSound)
				{
					sound.clip = soundFire;
					sound.volume = soundVolume;
					sound.Play();
				}
				//ANIMATION
				if(animator!=null)
				{
					AttackTrigger(itemType);
					animator.SetFloat("Pose",(int)animationType+1);
				}
				
				canFire = true;
				fishing.tipCollider.enabled = false;
			}
			else
			{
				canFire = false;
				if(hasSound)
				{
					sound.clip = soundFire;
					sound.volume = soundVolume;
					sound.Play();
				}
				//ANIMATION
				if(animator!=null)
				{
					AttackTrigger(itemType);
					animator.SetFloat("Pose",(int)animationType);
				}
				
				bowPullTimer = bowPullTime;
				fishing.tipCollider.enabled = true;
			}
		}
	}

	public void ReleaseBow()
	{
		if(bowIsPulled)
			StartCoroutine("FireAction");
	}

	public void WeaponFix()
	{
		// Refills the loaded rounds without using up a spare magazine, but only when at least one
		// spare exists.
		if(bulletsMag > 0)
			bulletsInMag = bulletsMagSize;

	}

	public void WeaponRechargeNow()
	{
		// Instant reload that takes one spare from bulletsMag; unlike WeaponRecharge, it removes
		// no ammo item from the backpack.
		if (bulletsMag > 0) 
		{
			bulletsMag--;
			canFire = true;
			bulletsInMag = bulletsMagSize;
		}
	}
	
	private IEnumerator WeaponRecharge()
	{
		canFire = false;

		recharging = true;
		if(hasSound)
		{
			sound.clip = soundRecharge;
			sound.volume = soundVolume;
			sound.Play();
		}

		Vector3 pos = transform.localPosition;
		// The weapon dips and then rises in steps. With rechargeDelay 2, each loop runs about five
		// times at 0.05 units per step and waits 0.1 s per step, so the whole motion takes about
		// rechargeDelay/2. rechargeDelay must be above zero, since the step size comes from it.
		for(float i = 0; i < rechargeDelay/2; i += rechargeDelay/10)
		{
			transform.localPosition += (new Vector3(0, -0.05f*rechargeDelay/2, 0));
			yield return new WaitForSeconds(rechargeDelay/20);
		}

		for(float i = 0; i < rechargeDelay/2; i += rechargeDelay/10)
		{
			transform.localPosition += (new Vector3(0, 0.05f*rechargeDelay/2, 0));
			yield return new WaitForSeconds(rechargeDelay/20);
		}

		// Restoring the saved position keeps float drift from the steps from leaving the weapon
		// offset.
		transform.localPosition = pos;

		// With no spare magazine left, canFire stays false and recharging stays true, so the
		// weapon can't fire until a later WeaponRechargeNow finds a spare.
		if (bulletsMag > 0) 
		{
			// One ammo item of this weapon's bullet type leaves the backpack for each magazine
			// loaded here.
			InventoryBackpack.Instance.RemoveItem(ItemsSetup.Instance.itemsDictionary[itemType].bullettype);
			bulletsMag--;
			canFire = true;
			bulletsInMag = bulletsMagSize;
			recharging = false;
		}

	}

	private IEnumerator Fishing()
	{
		yield return new WaitForSeconds(2.0f);
		fishTimer = fishTime;
	}

	private void Update () 
	{
		// Timers only run while the game isn't paused and this weapon is equipped; the flare
		// countdown below runs either way.
		if(Time.timeScale>0 && isActive)
		{
			//MINIGUN
			if(isMiniGun)
			{
				_minigunSpin *= 0.985f;
				if(_minigunSpin>MiniGun_speed){_minigunSpin = MiniGun_speed;}
				MiniGun_gun.Rotate(0, _minigunSpin, 0);
			}


			if(fireBall)
			{
				if(_fireBallTimer>0){_fireBallTimer-= Time.deltaTime;

					if(_fireBallTimer<=0){
						fireP.SetActive(false);
					}

				}
			}
			
			// During a swing, isAttacking is held true on the controller. When the timer runs out
			// the swing ends and the melee trigger closes, as WeaponTrigger also does on a hit.
			if(weaponType == WeaponType.Melee)
			{
				if(swingTimer > 0)
				{
					swingTimer -= Time.deltaTime;
		
					if(!wp.isAttacking && !swingDone)
						wp.isAttacking = true;
				}
				else
				{
					if(wp.isAttacking)
					{
						wp.isAttacking = false;
						swingDone = true;
						wp.meleeTrigger.enabled = false;
					}
				}
			}

			//ARROW TIMER
			if(weaponType == WeaponType.Bow && bowPullTimer > 0)
			{
				bowPullTimer -= Time.deltaTime;
				if(bowPullTimer <= 0)
				{
					bowIsPulled = true;
				}
			}
		
			//FISHING ROD TIMER
			if(weaponType == WeaponType.FishingRod)
			{
				if(bowPullTimer > 0)
				{
					bowPullTimer -= Time.deltaTime;
					if(bowPullTimer <= 0)
					{
						bowIsPulled = true;
					}
				}

				// Fishing checks use the player's transform from GameController, not this weapon's
				// own.
				Transform playerTr = GameController.Instance.playerController.gameObject.transform;

				// With the line out and no wait running, a ray cast down from 3 units ahead and 3
				// up looks for water. Water starts the fishTime wait and anything else reels in at
				// once; if the ray hits nothing, the check repeats next frame.
				if(bowIsPulled && fishTimer <= 0)
				{
					Debug.DrawRay(playerTr.position+playerTr.forward*3f, Vector3.down);
					RaycastHit hit;

					if(Physics.Raycast(playerTr.position+playerTr.forward*3f+playerTr.up*3f, Vector3.down, out hit,5f))
					{
						if(hit.collider.gameObject.layer == LayerMask.NameToLayer("Water"))
						{
							fishTimer = fishTime;
						}
						else
						{
							fishIsCaught = false;
							fishTimer = 0;
							ReleaseBow();
						}
					}
				}

				// Moving more than about 0.32 units (0.1 squared) since the last LateUpdate
				// cancels fishing; ReleaseBow acts only if the line is out.
				if((oldpos-playerTr.position).sqrMagnitude>0.1f)
				{
					fishIsCaught = false;
					fishTimer = 0;
					ReleaseBow();

			    }

				// While waiting, a moving rigidbody also cancels. When the wait ends, the catch
				// roll is made and the rod reels in, so FireAction hands out the fish.
				if(bowIsPulled && fishTimer>0)
				{
					Debug.Log(playerRbody.velocity);
					if(playerRbody.velocity.sqrMagnitude>0.1f)
					{
						fishIsCaught = false;
						ReleaseBow();
					}
					fishTimer -= Time.deltaTime;
					if(fishTimer <= 0)
					{
						if(!fishIsCaught && Random.value > fishingChance)
						{
							fishIsCaught = true;
						}
						//releas fishing rod
						ReleaseBow();
					}
				}


			}
		}

		
		//FLARE
		if(isFlare)
		{
			if(flareTime > 0)
			{
				flareTime--;
			}
			else
			{
				if(wp.fireFlare.activeSelf)
				{
					wp.fireFlare.SetActive(false);
				}
			}
		}

	}

	/// <summary>
	/// Runs after every Update, so Update always compares against the previous frame's position.
	/// </summary>
	private void LateUpdate()
	{
		Transform playerTr = GameController.Instance.playerController.gameObject.transform;
		oldpos = playerTr.position;
	}

	private void FireType()
	{
		//gun
		if(weaponType == WeaponType.Gun)
		{
			if(isMiniGun)
			{
				_minigunSpin += 1.75f;
			}

			// Each axis of the origin shift lies in [-OFFSET, OFFSET]. The direction stays
			// transform.forward, so spread moves the ray sideways rather than angling it.
			float x = Random.Range(-1.0f, 1.0f) * OFFSET;
			float y = Random.Range(-1.0f, 1.0f) * OFFSET;
			float z = Random.Range(-1.0f, 1.0f) * OFFSET;

			Vector3 spread =  new Vector3(x,y,z);

			// The ray starts 0.25 units ahead of the weapon and reaches at most attackDistance.
			Ray ray = new Ray(transform.position+transform.forward*0.25f+spread, transform.forward);
			RaycastHit hit;
			if(Physics.Raycast(ray , out hit, attackDistance))
			{
				Debug.DrawLine(ray.origin, hit.point, new Color(1.0f,0,0), 0.1f);

				//BANG!!!
				if(isBot)
				{
					// Bot shots only hurt objects tagged Player, and player shots only those
					// tagged Animal. Damage is a random float between half and full damage, so a
					// damage of 10 gives 5 to 10.
					if(hit.collider.tag== "Player")
					{
						hit.transform.GetComponent<PlayerController>().GetHit(Random.Range(damage/2, damage));
					}
					else if(isFlare)
					{
						flareTime = 10;
						if(!wp.fireFlare.activeSelf)
						{
							wp.fireFlare.SetActive(true);
						}
						wp.fireFlare.transform.position = hit.point;
					}
				}
				else
				{
					if(hit.collider.tag== "Animal")
					{
						BotController bot = hit.transform.GetComponent<BotController>();
						bot.GetHit(Random.Range(damage/2, damage));
					}
					else if(isFlare)
					{
						flareTime = 10;
						if(!wp.fireFlare.activeSelf)
						{
							wp.fireFlare.SetActive(true);
						}
						wp.fireFlare.transform.position = hit.point;
					}
				}
			}
		}
		//melee
		else if (weaponType == WeaponType.Melee)
		{
			//ANIMATION
			if(animator!=null)
			{
				AttackTrigger(itemType);
				animator.SetFloat("Pose",(int)animationType);
			}
			// Opening the melee trigger lets WeaponTrigger register hits until the swing timer
			// runs out or a hit closes it.
			wp.meleeTrigger.enabled = true;
			swingTimer = swingTime;
			swingDone = false;
		}
			
		//granade
		else if(weaponType == WeaponType.Grenade)
		{
		}
	}

	/// <summary>
	/// Spears use their own attack trigger; every other item uses the common one.
	/// </summary>
	private void AttackTrigger(ItemType currentWeapon)
	{
		if(currentWeapon==ItemType.Spear)
			animator.SetTrigger("AttackWithSpear");
		else
			animator.SetTrigger("Attack");
	}

}
