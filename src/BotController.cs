using UnityEngine;

/// <summary>
/// An animal. An Aggressive one fires its weapon at the player in reach; at no health it dies and
/// gives the player its XP.
/// </summary>
public class BotController : MonoBehaviour {
	public float health = 100;
	public int xp = 10;
	public BotState state;
	public BotAggressiveness aggressiveness;
	public WeaponController weaponController;
	private AudioSource audioSource;
	private BearSounds bearSounds;

	private void Start () {
		audioSource = GetComponent<AudioSource>();
		bearSounds = GetComponent<BearSounds>();
		if (weaponController != null) {
			weaponController.ChangeWeaponTo(0);
		}
	}

	private void Update () {
		if (state == BotState.Death || aggressiveness != BotAggressiveness.Aggressive || weaponController == null) {
			return;
		}
		Transform player = GameController.Instance.playerController.transform;
		Weapon weapon = weaponController.weapons[weaponController.currentWeaponId];
		if (Vector3.Distance(transform.position, player.position) <= weapon.attackDistance) {
			state = BotState.Attack;
			// A bear greets the player it first meets; SayHello greets only once.
			if (bearSounds != null) {
				bearSounds.SayHello();
			}
			transform.LookAt(player.position);
			weaponController.Fire();
		} else {
			state = BotState.Idle;
		}
	}

	public void PlaySound (AudioClip clip) {
		audioSource.clip = clip;
		audioSource.Play();
	}

	public void GetHit (float damage) {
		if (state == BotState.Death) {
			return;
		}
		health -= damage;
		if (health <= 0) {
			state = BotState.Death;
			GameController.Instance.PlayerXPAdd(xp);
		}
	}
}
