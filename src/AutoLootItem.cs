/*
 * Gives the player 100 points and a coin sound on touch, then removes the pickup.
 */
using UnityEngine;

public class AutoLootItem : MonoBehaviour {

	
	void OnTriggerEnter(Collider coll)
	{
		
		if (coll.tag == "Player") 
		{
			GameController.Instance.scores += 100;
			GameController.Instance.soundCoin.Play(1);
			Destroy(gameObject);
		}
	}
}
