/*
 * Moves the player through a CharacterController in FixedUpdate while active. Horizontal input
 * moves along the player's facing and vertical input turns it, with speed scaled by polymorph form
 * and by water. A jump lifts by a fixed amount per step for a limited time before gravity resumes.
 * Footsteps advance a distance-based cycle that plays clips from the current form.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public enum ChangeFormType {
	Automatic, Manual
}

public class PlayerControl : MonoBehaviour {
	public UnityStandardAssets.CrossPlatformInput.Joystick joy;
	public bool active = true;
	
	[Header ("-----=Animator=-----")]
	public Animator anim;

	private CharacterController controller;
	private Vector3 moveDirection, moveDirectionFake;
	private Quaternion playerRot;
	private float joyXsin, joyYsin;
	private int focusY;

	public bool needjump;
	public Vector2 movement;
	/// <summary>
	/// The else branch in UpdateMove resets this to 0.5 on every step without a jump, so a jump
	/// normally pushes upward for 0.5 s.
	/// </summary>
	private float jumptimer = 1.5f;
	private float vSpeed;
	private float gravity = 1f;
	private float speed = 2f;


	private AudioSource m_AudioSource;
	public float m_StepInterval;
	private float m_StepCycle;
	private float m_NextStep;

	private void Start () {
		controller = GetComponent<CharacterController>();
		m_AudioSource = GetComponent<AudioSource>();
		m_StepCycle = 0f;
		m_NextStep = m_StepCycle/2f;
	}
	public void UpdateStats () {
	}
	private void Update () {
	}
	private void FixedUpdate () {
		if (active) {
			UpdateMove();
		}
	}
	private void UpdateMove () {
		// Attacking or firing freezes the player: animation speed is zeroed, and no move, gravity
		// or turn happens this step.
		if (GameController.Instance.weaponController.isAttacking || GameController.Instance.weaponController.isFire) {
			anim.SetFloat("Speed_f", 0);
			return;
		} 
		movement = new Vector2 ( CrossPlatformInputManager.GetAxis("Horizontal"), CrossPlatformInputManager.GetAxis("Vertical"));
		if (GameController.Instance.balanceBar.currentType == PolymorphType.Bear) {
			movement *= speed * 0.75f;
		} else {
			movement *= speed;
		}

		// Reset to 0 on the ground, so the else branch leaves only one step of gravity as a small
		// downward push.
		if (controller.isGrounded) {
			vSpeed = 0;
		}
		Vector3 vSpeedVec = Vector3.zero;
		if (needjump && jumptimer > 0) {
			vSpeedVec.y = 2;
			jumptimer -= Time.deltaTime;
		} else {
			vSpeed -= gravity*Time.deltaTime;
			vSpeedVec.y = vSpeed;
			jumptimer = 0.5f;
			needjump = false;
		}

		// Full input at speed 2 gives 0.2 units per physics step, before the water scaling below.
		moveDirection = new Vector3(movement.x, 0, 0) / 10;
		moveDirection = transform.rotation * moveDirection;
		moveDirection = Quaternion.AngleAxis(-90f, Vector3.up) * moveDirection;
		anim.SetFloat("Speed_f", movement.x);
		if (GetComponent<SwimmingController>().inWater) {
			if (GameController.Instance.balanceBar.currentType == PolymorphType.Rabbit) {
				moveDirection *= 0.2f;
				anim.SetFloat("Speed_f", movement.x * 0.2f);
			} else {
				moveDirection *= 0.7f;
			}
		} else {
				ProgressStepCycle(moveDirection.sqrMagnitude);
		}

		moveDirection.y = vSpeedVec.y;
		controller.Move(moveDirection);

		// Full vertical input takes 1.5 degrees of yaw per step, but only while horizontal input
		// is held too.
		if (movement.x != 0f) {
			Vector3 rot = transform.rotation.eulerAngles;
			rot.y -= movement.y * 1.5f;
			transform.rotation = Quaternion.Euler(rot);
		}
	}
	private void ProgressStepCycle(float speed) {
		if (moveDirection.sqrMagnitude > 0) {
			if ((movement.x != 0f || movement.y != 0f)) {
				if (GameController.Instance.balanceBar.currentType == PolymorphType.Human) {
					m_StepCycle += moveDirection.magnitude * Time.fixedDeltaTime * 28f;
				} else {
					m_StepCycle += moveDirection.magnitude * Time.fixedDeltaTime * 16f;
				}
			}
		}
		if (m_StepCycle > m_NextStep) {
			m_NextStep = m_StepCycle + m_StepInterval;
			PlayFootStepAudio();
		}
	}

	private void PlayFootStepAudio() {
		// GameController.forms is indexed by the PolymorphType value, so its order must match the
		// enum.
		AudioClip[] clips = GameController.Instance.forms[(int)GameController.Instance.balanceBar.currentType].footStepsSounds;
		if (GameController.Instance.balanceBar.currentType == PolymorphType.Human) {
			m_AudioSource.volume = 0.067f;
		} else {
			m_AudioSource.volume = 0.4f;
		}
		if (clips.Length > 0) {
			int n = Random.Range(0, clips.Length);
			m_AudioSource.clip = clips[n];
			m_AudioSource.PlayOneShot(m_AudioSource.clip);
            // Swaps the played clip into slot 0 of the form's own array, since clips refers to
            // that same array.
            clips[n] = clips[0];
            clips[0] = m_AudioSource.clip;
		}
	}

	public void jump () {
		needjump = true;
	}
	/// <summary>
	/// Water triggers replace the starting speed of 2: 0.3 inside, 2 again after leaving.
	/// </summary>
	private void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Water") {
				speed = 0.3f;
		}
	}
	
	private void OnTriggerExit (Collider col) {
		if (col.gameObject.tag == "Water") {
				speed = 2f;
		}
	}
}
