/*
 * Tier table giving each tier's icon, platform counts, poison tick and coin drop chance. Tiers are
 * 1-based positions in the dictionary's order rather than keys, so tier 1 is the first entry and
 * GetMaxTier is the entry count. EnemyDB sizes its tier deltas from that count.
 */
using UnityEngine;


[System.Serializable]
public class TierDBData
{
    [SerializeField]
    public Sprite icon;
    [SerializeField]
    public int easyPlatformCount;
    [SerializeField]
    public int platformCount;
    [SerializeField]
    public float poisonTick;
    /// <summary>
    /// coin is a drop chance from 0 to 1, read by GetCoinDropRate.
    /// </summary>
    [SerializeField]
    [Range(0f, 1f)]
    public float coin;
}

[System.Serializable]
public class TierDBDictionary : SerializableDictionary<string, TierDBData>
{

}
public class TierDB : DB<TierDB, string, TierDBData>
{
    [SerializeField]
    private TierDBDictionary dictionary;

    protected override SerializableDictionary<string, TierDBData> GetDictionary()
    {
        return dictionary;
    }

    /// <summary>
    /// 스테이지로 부터 단계 이미지를 뽑아옴
    /// </summary>
    /// <param name="stage">구하고자 하는 스테이지</param>
    /// <returns>단계 이미지</returns>
    public static Sprite GetSprite(int stage)
    {
        // Indexes by position, so stage 2 reads the icon of the second entry.
        return instance.dictionary.Values[stage - 1].icon;
    }

    public static int GetMaxTier()
    {
        return instance.dictionary.Count;
    }

    public static float GetPoisonTick(int tier)
    {
        // Dictionary is indexed by position here as well, so tier 3 reads the third entry.
        return Dictionary[tier - 1].Value.poisonTick;
    }

    public static float GetCoinDropRate(int tier)
    {
        return Dictionary[tier - 1].Value.coin;
    }


    public static int GetPlatformCount(int tier)
    {
        // Tier 0 is treated as tier 1 so the index stays at 0; GetEasyPlatformCount does the same.
        if (tier == 0)
            tier = 1;
        return Dictionary[tier - 1].Value.platformCount;
    }

    public static int GetEasyPlatformCount(int tier)
    {
        if (tier == 0)
            tier = 1;
        return Dictionary[tier - 1].Value.easyPlatformCount;
    }
}
