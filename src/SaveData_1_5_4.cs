/*
 * Adds a player id to the 1.5.0 layout. Upgrading keeps the ad-coin time and hero records and
 * draws a fresh random id.
 */
using System;

[Serializable]
public class SaveData_1_5_4 : SaveData_1_5_0 {
    public int id;

    public override void FromPrevVersion(ISaveData prev) {
        var saveData_1_5_0 = (SaveData_1_5_0)prev;
        base.atAdcoin = saveData_1_5_0.atAdcoin;
        base.heroSaveDatas = saveData_1_5_0.heroSaveDatas;

        id = UnityEngine.Random.Range(0, 2147483646);
    }
}
