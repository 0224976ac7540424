/*
 * Multi-hero save layout: a serializable dictionary of per-hero records keyed by hero name, plus
 * the ad-coin time. FromPrevVersion upgrades a single-hero 1.4.1 save. It gives every known hero a
 * default record, then moves the old coins, tier and levels onto the Soldier entry and marks it
 * purchased.
 */
using UnityEngine;
using System;

/// <summary>
/// This concrete subclass fixes the generic arguments, giving the serializer a non-generic type to
/// work with.
/// </summary>
[Serializable]
public class HeroSaveDataDictionary : SerializableDictionary<string, HeroInventorySaveData>
{
}

[Serializable]
public class SaveData_1_5_0 : ISaveData {
    public DateTime atAdcoin;
    public HeroSaveDataDictionary heroSaveDatas;

    public override void FromPrevVersion(ISaveData prev) {
        heroSaveDatas = new HeroSaveDataDictionary();

        // Every hero starts with no coins, tier 1, zero levels and isPurchased false.
        foreach (string heroName in HeroDB.HeroNames) {
            heroSaveDatas[heroName] = new HeroInventorySaveData();
            heroSaveDatas[heroName].coin = 0;
            heroSaveDatas[heroName].tier = 1;
            heroSaveDatas[heroName].damageLevel = 0;
            heroSaveDatas[heroName].hpLevel = 0;
            heroSaveDatas[heroName].healPackLevel = 0;
            heroSaveDatas[heroName].coinLevel = 0;
            heroSaveDatas[heroName].magneticLevel = 0;
            heroSaveDatas[heroName].ultimateLevel = 0;
        }

        // Throws InvalidCastException unless prev is a SaveData_1_4_1.
        var prev1_4_1 = (SaveData_1_4_1)prev;

        atAdcoin = prev1_4_1.atAdCoin;

        // All of the old single-hero progress goes to Soldier.
        heroSaveDatas["Soldier"].coin = prev1_4_1.coin;
        heroSaveDatas["Soldier"].tier = prev1_4_1.tier;
        heroSaveDatas["Soldier"].isPurchased = true;
        heroSaveDatas["Soldier"].damageLevel = prev1_4_1.damageLevel;
        heroSaveDatas["Soldier"].hpLevel = prev1_4_1.hpLevel;
        heroSaveDatas["Soldier"].healPackLevel = prev1_4_1.healPackDropLevel;
        heroSaveDatas["Soldier"].coinLevel = prev1_4_1.coinDropLevel;
        heroSaveDatas["Soldier"].magneticLevel = prev1_4_1.magneticLevel;
        heroSaveDatas["Soldier"].ultimateLevel = prev1_4_1.ultCountLevel;
    }

}
