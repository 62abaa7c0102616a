/*
 * Plays a greeting clip the first time SayHello is called, then repeats a second clip from Update
 * at random intervals of 4 to 9 seconds.
 */
using UnityEngine;

public class BearSounds : MonoBehaviour {
	public AudioClip hello, heyYou;
	
	private float heyYouTimer;
	private bool meet;
	
	private void Start () {
		heyYouTimer = 0f;
	}
	public void SayHello () {
		if (!meet) {
			gameObject.GetComponent<BotController>().PlaySound(hello);
			heyYouTimer = 4f + Random.Range(0f, 5f);
			meet = true;
		}
	}
	
	private void Update () {
		if (meet) {
			heyYouTimer -= Time.deltaTime;
			if (heyYouTimer < 0f) {
				heyYouTimer = 4f + Random.Range(0f, 5f);
				gameObject.GetComponent<BotController>().PlaySound(heyYou);
			}
		}
	}
}
