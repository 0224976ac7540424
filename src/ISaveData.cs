/*
 * Base class for versioned save formats. ToSaveData copies every public field into a new SaveData
 * by reflection, and FromPrevVersion fills a format from the version before it.
 */
using System;
using System.Reflection;

[Serializable]
public abstract class ISaveData {
    public SaveData ToSaveData() {
        var saveData = new SaveData();
        var fields = this.GetType().GetFields();
        foreach (var field in fields) {
            field.SetValue(saveData, field.GetValue(this));
        }

        return saveData;
    }
    public abstract void FromPrevVersion(ISaveData prev);

}
