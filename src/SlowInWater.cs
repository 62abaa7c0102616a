/*
 * Prints trigger entries and exits by collider name, plus the FPSController's PlayerController on
 * entry.
 */
using UnityEngine;

public class SlowInWater : MonoBehaviour {
	private void Start () {
	}
	private void OnTriggerEnter(Collider coll) {
		PlayerController player = GameObject.Find("FPSController").GetComponent<PlayerController>();
		print(player);
		print ("in " + coll.name);
	}
	private void OnTriggerExit (Collider coll) {
		print ("out " + coll.name);
	}
}
