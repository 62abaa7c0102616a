using UnityEngine;

/// <summary>
/// Once shot, leaves the bow and flies forward; it hurts the first animal it meets and sticks in
/// anything else.
/// </summary>
public class Arrow : MonoBehaviour {
	public float speed = 30f;
	public float damage = 40f;
	public float lifeTime = 5f;
	private bool flying;

	public void Shoot () {
		transform.parent = null;
		flying = true;
	}

	private void Update () {
		if (!flying) {
			return;
		}
		float step = speed * Time.deltaTime;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, step)) {
			flying = false;
			transform.position = hit.point;
			if (hit.collider.tag == "Animal") {
				hit.collider.GetComponent<BotController>().GetHit(damage);
				Destroy(gameObject);
			}
			return;
		}
		transform.position += transform.forward * step;
		lifeTime -= Time.deltaTime;
		if (lifeTime < 0) {
			Destroy(gameObject);
		}
	}
}
