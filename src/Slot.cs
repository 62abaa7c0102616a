/// <summary>
/// Equipment slots and weapon kinds, both numbered from 1 rather than 0.
/// </summary>
[System.Serializable]
    public enum Slot {
        head = 1, 
        body, 
        lags, 
        hand, 
        steps,
        bag
    }

	public enum WeaponType {
        Gun = 1, 
        Grenade, 
        Melee, 
        Bow,
        FishingRod
    }
