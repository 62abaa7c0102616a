using UnityEngine;

public class SwimmingController : MonoBehaviour {
	public bool inWater;
	public bool inTaigaWater;
}
