/*
 * Each frame casts a ray down up to 2000 units. A hit on the collider named RiverDno flags the
 * SwimmingController as in water and shows the collect button, unless the 5-second cooldown
 * started by PickWater is still running.
 */
using UnityEngine;

public class SearchWater : MonoBehaviour {
	public GameObject collectWaterButton;
	private float waterCooldown;
	
	public void PickWater () {
		waterCooldown = 5f;
	}
	private void Update () {
		Ray ray = new Ray(transform.position, Vector3.down);
		Debug.DrawRay(ray.origin, ray.direction);
		RaycastHit hit;
		// With no hit, the button, the water flags and the cooldown are all left unchanged.
		if (Physics.Raycast(ray, out hit, 2000f)) {
			GameObject go = hit.collider.gameObject;
			collectWaterButton.SetActive(false);
			if (go.name == "RiverDno") {
				if (waterCooldown < 0) {
					collectWaterButton.SetActive(true);
				}
				gameObject.GetComponent<SwimmingController>().inTaigaWater = true;
				gameObject.GetComponent<SwimmingController>().inWater = true;
			} else {
				gameObject.GetComponent<SwimmingController>().inTaigaWater = false;
				gameObject.GetComponent<SwimmingController>().inWater = false;
			}
			if (waterCooldown >= 0) {
				waterCooldown -= Time.deltaTime;
			}
		}
	}
}
