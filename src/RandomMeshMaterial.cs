/*
 * On Start, gives the target's MeshRenderer one material picked at random from mats.
 */
using UnityEngine;

public class RandomMeshMaterial : MonoBehaviour {
	public Material[] mats;
	public GameObject target;
	
	private void Start () {
		target.GetComponent<MeshRenderer>().material = mats[Random.Range(0, mats.Length)];
	}
}
