/*
 * Single-hero save layout with coins, tier, six upgrade levels and the ad-coin time. It is the
 * first step in the conversion chain. Convert copies these values from a PlayerSaveData record,
 * and FromPrevVersion is empty because no format comes before this one.
 */
using System;

[Serializable]
public class SaveData_1_4_1 : ISaveData {

    public int coin;
    public int tier;
    public int damageLevel;
    public int healPackDropLevel;
    public int coinDropLevel;
    public int ultCountLevel;
    public int hpLevel;
    public int magneticLevel;
    public DateTime atAdCoin;

    /// <summary>
    /// Copies every field except tier, which keeps its default of 0.
    /// VersionSaveData.Convert(PlayerSaveData) builds this type on its own instead and does set
    /// tier.
    /// </summary>
    public static SaveData_1_4_1 Convert(PlayerSaveData originSaveData) {
        var convertedSaveData = new SaveData_1_4_1();

        convertedSaveData.damageLevel = originSaveData.damageLevel;
        convertedSaveData.hpLevel = originSaveData.hpLevel;
        convertedSaveData.coinDropLevel = originSaveData.coinDropLevel;
        convertedSaveData.healPackDropLevel = originSaveData.healPackDropLevel;
        convertedSaveData.ultCountLevel = originSaveData.ultCountLevel;
        convertedSaveData.magneticLevel = originSaveData.magneticLevel;

        convertedSaveData.coin = originSaveData.coin;
        convertedSaveData.atAdCoin = originSaveData.atAdCoin;

        return convertedSaveData;
    }

    public override void FromPrevVersion(ISaveData prev) {
    }
}
