/*
 * Steers a CharacterController in flight while active. Each physics step reads the cross-platform
 * horizontal and vertical axes, tilts the body away from its current heading, and moves it forward
 * along that tilted heading at flyingSpeed.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class FlyingControl : MonoBehaviour
{
	public bool active = false;
	public float flyingSpeed = 1.0f;
	
	public Joystick joy;
	public Animator anim;
	
	public Vector2 movement;

	private CharacterController controller;
	private Vector3 moveDirection = Vector3.zero;
	
	public AudioClip[] birdFlyingSounds;
	private AudioSource m_AudioSource;
	public float m_StepInterval;
	private float m_StepCycle;
	private float m_NextStep;
	
	private void Start()
	{
		controller = GetComponent<CharacterController>();
		m_AudioSource = GetComponent<AudioSource>();
		m_StepCycle = 0f;
		m_NextStep = m_StepCycle/2f;
	}

	void FixedUpdate()
	{
		if(active)
		{
			//Move
			UpdateMove();
		}
	}
	
	void UpdateMove () 
	{
		movement = new Vector2(CrossPlatformInputManager.GetAxis ("Horizontal"), CrossPlatformInputManager.GetAxis ("Vertical"));
		
		Vector3 vec = transform.rotation.eulerAngles;
		// Pitch and roll from the previous step are cleared first, so the tilts below don't pile
		// up frame after frame; only the heading is kept.
		transform.rotation = Quaternion.Euler(0,transform.rotation.eulerAngles.y,0);
		
		Quaternion rot = transform.rotation;
		// Full horizontal input (1) gives -30 degrees about the local right axis. Full vertical
		// input gives +30 degrees about forward and -1 degree about up, and that turn builds up in
		// the heading step after step.
		rot *= Quaternion.Euler(Vector3.right * -30 * (movement.x));
		rot *= Quaternion.Euler(Vector3.up * -1 * (movement.y));
		rot *= Quaternion.Euler(Vector3.forward * 30 * (movement.y));
		transform.rotation = rot;
		
		// flyingSpeed is a distance per physics step, not per second, since it isn't scaled by
		// time.
		moveDirection = new Vector3(0, 0, flyingSpeed);
		moveDirection = transform.rotation * moveDirection;
		controller.Move(moveDirection);
	}
}
