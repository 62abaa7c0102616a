using UnityEngine;

/// <summary>
/// Hides its objects farther than dist from the camera it sits on.
/// </summary>
public class Optimizer : MonoBehaviour {
	public float dist = 5000;
	public GameObject[] objects;

	private void Update () {
		foreach (GameObject go in objects) {
			go.SetActive(Vector3.Distance(transform.position, go.transform.position) <= dist);
		}
	}
}
