/// <summary>
/// Game mode enumeration numbered from 1, and game state enumeration numbered from 0.
/// </summary>
[System.Serializable]
public enum GameMode {
    Missions = 1,
    Survival,
}
public enum GameState {
    Play,
    Pause,
    Win,
    Lose,
    Tutorial
}
