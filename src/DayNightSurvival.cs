using UnityEngine;

/// <summary>
/// The sun's angle stime, in degrees, turns with time; each full turn is a new day. The day starts
/// at offsetDayInGrad.
/// </summary>
public class DayNightSurvival : MonoBehaviour {
	public float offsetDayInGrad = 90f;
	public float stime;
	public float degreesPerSecond = 0.5f;

	private void Update () {
		stime += degreesPerSecond * Time.deltaTime;
		if (stime >= 360f) {
			stime -= 360f;
			GameController.Instance.Day++;
		}
		transform.rotation = Quaternion.Euler(stime, 0, 0);
	}
}
