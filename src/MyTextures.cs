/// <summary>
/// Serializable indices 0 to 3: play, followed by three share entries.
/// </summary>
[System.Serializable]
public enum MyTextures {
    play = 0,
    t_share,
    f_share,
    b_share
}
