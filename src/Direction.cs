/// <summary>
/// The two horizontal directions, left and right.
/// </summary>
public enum Direction {
    Left,
    Right,
}
