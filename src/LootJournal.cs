using UnityEngine;
using UnityEngine.UI;

public class LootJournal : MonoBehaviour {
	public Text text;
	public Image ImageRes;

	public void AddText (string line, bool show) {
		text.text = line;
		text.gameObject.SetActive(show);
	}
}
