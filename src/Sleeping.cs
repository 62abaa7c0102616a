using UnityEngine;

/// <summary>
/// A bed: near it the sleep button shows; sleeping skips to the next morning with energy back.
/// </summary>
public class Sleeping : MonoBehaviour {
	private void OnTriggerEnter (Collider coll) {
		if (coll.tag == "Player") {
			GameController.Instance.btnSleep.SetActive(true);
		}
	}

	private void OnTriggerExit (Collider coll) {
		if (coll.tag == "Player") {
			GameController.Instance.btnSleep.SetActive(false);
		}
	}

	public void Sleeeep () {
		GameController gc = GameController.Instance;
		gc.daynight.stime = gc.daynight.offsetDayInGrad;
		gc.Day++;
		gc.playerData.ChangeEnergy(gc.playerData.energyMax);
	}
}
