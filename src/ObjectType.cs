/// <summary>
/// Serializable pickup kinds with fixed integer values.
/// </summary>
[System.Serializable]
public enum ObjectType {
    Coin        = 0,
    HealPack    = 1,
    HealKit     = 2,
}
