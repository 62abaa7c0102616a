// Stand-in for the game's ad service (not on this machine): prints that an ad was shown and counts them.
using UnityEngine;

public class GBNHZshow
{
	public static readonly GBNHZshow Instance = new GBNHZshow();
	public int shown;

	public void ShowNow()
	{
		shown++;
		Debug.Log("Ad shown (" + shown + ")");
	}
}
