using UnityEngine;

/// <summary>
/// A rock a rope can be tied to; the tied rope is remembered by the rock's name.
/// </summary>
public class TravelRock : MonoBehaviour {
	private void Start () {
		if (HaveRope()) {
			transform.Find("Rope").gameObject.SetActive(true);
		}
	}

	public bool HaveRope () {
		return PlayerPrefs.GetInt("travel" + gameObject.name, 0) == 1;
	}

	public void SetupRope () {
		PlayerPrefs.SetInt("travel" + gameObject.name, 1);
	}
}
