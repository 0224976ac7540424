/*
 * Upgrades saves to the current SaveData format by stepping through each version in order. A 1.4.1
 * save becomes 1.5.0, any exact 1.5.0 becomes 1.5.4, and the result is copied into SaveData by
 * reflection. An older PlayerSaveData record is first mapped into a 1.4.1 save and then goes
 * through the same chain.
 */
using System;
using System.Collections.Generic;

public class VersionSaveData {
    public static List<Type> versionList;

    static VersionSaveData() {
        var list = new List<Type>();

        list.Add(typeof(SaveData_1_4_1));
        list.Add(typeof(SaveData_1_5_0));
        list.Add(typeof(SaveData_1_5_4));
        
        versionList = list;
    }

    public static SaveData Convert(PlayerSaveData saveData) {
        return Convert(new SaveData_1_4_1() {
            coin = saveData.coin,
            tier = saveData.tear,
            atAdCoin = saveData.atAdCoin,
            damageLevel = saveData.damageLevel,
            hpLevel = saveData.hpLevel,
            coinDropLevel = saveData.coinDropLevel,
            healPackDropLevel = saveData.healPackDropLevel,
            ultCountLevel = saveData.ultCountLevel,
            magneticLevel = saveData.magneticLevel
        });
    }

    public static SaveData Convert(ISaveData prev) {
        // Types are compared exactly, so a SaveData_1_5_4 or SaveData input passes through both
        // steps untouched, even though both derive from SaveData_1_5_0.
        if (prev.GetType() == typeof(SaveData_1_4_1)) {
            var current = new SaveData_1_5_0();
            current.FromPrevVersion(prev);
            prev = current;
        }

        if (prev.GetType() == typeof(SaveData_1_5_0)) {
            var current = new SaveData_1_5_4();
            current.FromPrevVersion(prev);
            prev = current;
        }

        // Always returns a new SaveData with field values copied shallowly, so heroSaveDatas is
        // the same dictionary object as in the input.
        return prev.ToSaveData();
    }

}
