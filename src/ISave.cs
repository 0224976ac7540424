/// <summary>
/// Contract for objects that turn their state into an untyped save object and restore it from one.
/// </summary>
interface ISave {
    object ToSaveData();
    void FromSaveData(object saveData);
}
