/// <summary>
/// Food item stats, filled by ItemsSetup from fields 3 to 7.
/// </summary>
[System.Serializable]
public class FoodStats : ItemStats {
	public int healingAmount;
	public int energyAmount;
	public int fulnessAmount;
	public int oxygenAmount;
	public int waterAmount;
}
