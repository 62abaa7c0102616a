using UnityEngine;

/// <summary>
/// One end of a rope; Travel takes the player up to the upper end or down to the lower one.
/// </summary>
public class TravelRope : MonoBehaviour {
	public bool upper;
	public TravelRope otherEnd;

	public void Travel (bool up) {
		TravelRope to = (up == upper) ? this : otherEnd;
		GameController.Instance.pltr.position = to.transform.position;
		GameController.Instance.isClimb = false;
	}
}
