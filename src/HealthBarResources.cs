using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The health bar of the tree or stone being cut.
/// </summary>
public class HealthBarResources : MonoBehaviour {
	public Image fill;
	public Text text;

	public void Show (float health, float healthMax) {
		fill.fillAmount = health / healthMax;
		text.text = Mathf.Max(0, health).ToString("0") + "/" + healthMax.ToString("0");
	}
}
