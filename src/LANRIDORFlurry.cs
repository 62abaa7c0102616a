using UnityEngine;
using System.Collections.Generic;

public class LANRIDORFlurry : MonoBehaviour {
	public void pSetEventNameKeyVal (string eventName, string key, string val) {
		Analytics.Flurry.Instance.LogEvent(eventName, new Dictionary<string, string> { { key, val } });
	}
}
