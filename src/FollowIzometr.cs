/*
 * Each frame places this object at the target plus a (distX, distY) ground offset rotated by the
 * target's yaw, raised by height, and copies the target's y rotation.
 */
using UnityEngine;

public class FollowIzometr : MonoBehaviour {
	public Transform transformtomove;
	public Vector3 follow;
	private Transform ownTransform;
	public float height, distX, distY;
	
	private void Start () {
		ownTransform = transform;
	}
	
	private void Update () {
		Vector2 pos = new Vector2(distX, distY);
		pos = Quaternion.AngleAxis(transformtomove.eulerAngles.y, Vector3.forward) * pos;
		Vector3 rot = transform.eulerAngles;
		rot.y = transformtomove.eulerAngles.y;
		transform.eulerAngles = rot;
		follow = transformtomove.position;
		follow += new Vector3(-pos.x, height, pos.y);
		transform.position = follow;
	}
}
