/// <summary>
/// Clothing item stats, filled by ItemsSetup from a clothes line.
/// </summary>
[System.Serializable]
public class ClothesStats : ItemStats {
	public Slot slot;
	public int AddHealth;
	public int AddEnergy;
	public int AddWarm;
	public float WarmCoaf;
	public int BagSlotAdd;
}
