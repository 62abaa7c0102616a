using UnityEngine;
using UnityEngine.UI;

public class ScreenItem : MonoBehaviour {
	public Text PercentText;
	public Image FillArea;
	public Image ToolImage;
}
