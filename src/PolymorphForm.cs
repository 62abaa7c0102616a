/*
 * Inspector-filled data for one polymorph form: crafting and pickup flags, weapon, animator, skin,
 * camera and interface objects, footstep clips and CharacterController shape. PlayerControl reads
 * footStepsSounds by form index.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PolymorphForm : MonoBehaviour {
	public string name = "form";

	public bool canCraft, canPick;
	
	public ItemType weapon;
	
	public Animator anim;
	public AudioClip sound;
	
	public SkinnedMeshRenderer skin;

	public GameObject camera;
	public GameObject formInterface;
	public GameObject waterBorder;

	public AudioClip[] footStepsSounds;
	public Vector3 characterControllerCenter;
	public float characterControllerHeight, characterControllerRadius;
	
	private void Start () {
	}

}
