/*
 * Records the local position and rotation half a second after Start. From then on, each frame
 * forces the transform back to those values and writes them to a text label.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CharManager : MonoBehaviour {
	public Text temp;
	private Vector3 pos;
	private Quaternion rot;
	private bool active;

	private void Start () {
		StartCoroutine(GetPosition());
	}
	private IEnumerator GetPosition () {
		yield return new WaitForSeconds(0.5f);
		pos = transform.localPosition;
		rot = transform.localRotation;
		active = true;

	}
	private void Update () {
		if (active) {
			temp.text = pos.ToString() + " / " + rot.eulerAngles.ToString();
			transform.localPosition = pos;
			transform.localRotation = rot;
		}
	}
}
