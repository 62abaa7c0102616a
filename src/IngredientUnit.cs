/// <summary>
/// Serializable quantity units, numbered 0 to 3: spoon, cup, bowl and piece.
/// </summary>
[System.Serializable]
public enum IngredientUnit {
    Spoon,
    Cup,
    Bowl,
    Piece
}
