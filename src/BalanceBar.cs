/*
 * Lets the player switch polymorph form at most once per POLYMORPH_COOLDOWN seconds and shows the
 * remaining wait on a fill image. TryToTransform ignores requests during cooldown or for the form
 * in currentType. Otherwise it closes the open selection panel, stops its auto-close coroutine,
 * swaps the button sprite, spends 10 energy and records the time before calling
 * GameController.PolymorphTo. Update drains the slider each frame and hides it once switching is
 * allowed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class BalanceBar : MonoBehaviour {
	public PolymorphType currentType;
	public GameObject smallTransformPanel;
	public Image imageSlider;
	public Image mainTransformButton;
	public float POLYMORPH_COOLDOWN = 30f;
	public Sprite[] skinSprites;
	private float lastTransform;

	private void Start () {
		// Starting at -60 makes switching available at once for any cooldown up to 60 s.
		lastTransform = -60f;
	}

	private void Update () {
		if (!CanChangeTransform()) {
			UpdateBar();
		} else if (imageSlider.gameObject.activeInHierarchy) {
			imageSlider.gameObject.SetActive(false);
		}
	}

	private void TransformTo (PolymorphType type) {
		lastTransform = Time.time;
		GameController.Instance.PolymorphTo(type);
	}

	private void UpdateBar () {
		// Example: 15 s into a 30 s cooldown, fill is 1 - 15/30 = 0.5.
		imageSlider.fillAmount = 1 - (Time.time - lastTransform) / POLYMORPH_COOLDOWN;
	}

	public void OpenTransformPanel () {
		smallTransformPanel.SetActive(true);
		StartCoroutine(CloseAfterFewSeconds());
	}

	private IEnumerator CloseAfterFewSeconds () {
		yield return new WaitForSeconds(5);
		smallTransformPanel.SetActive(false);
	}
	public bool CanChangeTransform () {
		return (Time.time - lastTransform >= POLYMORPH_COOLDOWN);
	}
	public void TryToTransform (int n) {
		if (!CanChangeTransform() || n == (int)currentType) {
			return;
		}
		if (smallTransformPanel.activeInHierarchy) {
			smallTransformPanel.SetActive(false);
			StopAllCoroutines();
		}
		mainTransformButton.sprite = skinSprites[n];
		GameController.Instance.AddEnergy(-10);
		PolymorphType type = (PolymorphType)n;
		TransformTo(type);
		imageSlider.gameObject.SetActive(true);
	}
}
