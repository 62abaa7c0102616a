/// <summary>
/// Serializable pair of build variants, each combining a store name with an iOS edition.
/// </summary>
[System.Serializable]
public enum AppType {
    GooglePlay_iOsFree,
    Amazon_iOsFull,
}
