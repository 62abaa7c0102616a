/// <summary>
/// Serializable bot state and aggressiveness enumerations, plus the medium a bot moves in.
/// </summary>
[System.Serializable]
public enum BotState {
    Idle,
    Walk,
    Run,
    Death,
    Attack,
}
[System.Serializable]
public enum BotAggressiveness {
    Flee,
    Weak,
    Calm,
    Aggressive,
}
public enum BotType {
    Ground,
    Bird,
    Fish
}
