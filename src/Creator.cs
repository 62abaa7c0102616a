using UnityEngine;

/// <summary>
/// Holds the building being placed: the place button puts it before the player and uses the item,
/// cancel removes it.
/// </summary>
public class Creator : MonoBehaviour {
	public GameObject obj;
	public ItemType objtype;
	public buildMode mode;
	public float distance = 3f;

	public void UpdateObj2 (GameObject go, buildMode buildMode) {
		obj = go;
		mode = buildMode;
	}

	public void Place () {
		Transform player = GameController.Instance.pltr;
		obj.transform.position = player.position + player.forward * distance;
		GameController.Instance.ConsumeItem(objtype);
		obj = null;
		HideButtons();
	}

	public void Cancel () {
		Destroy(obj);
		obj = null;
		HideButtons();
	}

	private void HideButtons () {
		GameController gc = GameController.Instance;
		gc.btnCreator.transform.localScale = Vector3.zero;
		gc.btnCreatorCancel.transform.localScale = Vector3.zero;
		gc.Slider.transform.localScale = Vector3.zero;
	}
}
