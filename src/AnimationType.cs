/// <summary>
/// Serializable animation kinds: three weapon strikes plus start and end phases for bow and
/// fishing.
/// </summary>
[System.Serializable]
public enum AnimationType {
    Fist, 
    Knife,
    Axe,
    BowStart,
    BowEnd,
    FishingStart,
    FishingEnd
}
