/*
 * Each frame sets this object's Image to white, with an alpha that cycles every half second.
 */
using UnityEngine;
using UnityEngine.UI;

public class Glowing : MonoBehaviour {
	public Image target;
	
	private void Start () {
		target = gameObject.GetComponent<Image>();
	}
	
	private void Update () {
		target.color = new Color(1f, 1f, 1f, 0.5f + Mathf.Sin((Time.time * 2f) % 1f - 0.5f));
	}
}
