using UnityEngine;

public class PlayerController : MonoBehaviour {
	public PlayerData playerData;
	public GameObject fps;
	public bool isActive = true;
	public int money;

	private void Start () {
		money = PlayerPrefs.GetInt("money", 0);
	}

	public void GetHit (float damage) {
		playerData.healthCurrent -= damage;
		playerData.lastHealth = playerData.healthCurrent;
		if (playerData.healthCurrent <= 0 && isActive) {
			Die();
		}
	}

	/// <summary>
	/// Shows the lose screen and stops the game until GameController.NewLife.
	/// </summary>
	public void Die () {
		isActive = false;
		playerData.healthCurrent = 0;
		playerData.gameState = GameState.Lose;
		GameController.Instance.ScreenLose.SetActive(true);
		GameController.Instance.HideJOY();
		Time.timeScale = 0;
	}
}
