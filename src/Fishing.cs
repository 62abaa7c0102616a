/*
 * Holds the rod tip's collider, which the scene builds disabled.
 */
using UnityEngine;

public class Fishing : MonoBehaviour {
	public Collider tipCollider;
}
