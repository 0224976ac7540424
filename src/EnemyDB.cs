/*
 * Enemy data table holding each type's prefab and base stats, plus per-tier multipliers. Update
 * copies each type's base stats onto its prefab. GetEnemyInstance clones that prefab, applies the
 * tier's TierDelta and returns the clone inactive.
 */
using UnityEngine;

[System.Serializable]
public class EnemyDBData
{
    public Enemy prefab;
    public int hp;
    public int damage;
    public float speed;
}

[System.Serializable]
public class TierDelta 
{
    /// <summary>
    /// Each multiplier ranges from 0 to 1; SetTierDelta implementations scale the prefab defaults
    /// by it, as Drone does with speed.
    /// </summary>
    [Range(0.0f, 1.0f)] public float hp;
    [Range(0.0f, 1.0f)] public float speed;
    [Range(0.0f, 1.0f)] public float damage;
    [Range(0.0f, 1.0f)] public float generate;
}

[System.Serializable]
public class EnemyDBDictionary : SerializableDictionary<EnemyType, EnemyDBData>
{
}


[System.Serializable]
public class EnemyDB : DB<EnemyDB, EnemyType, EnemyDBData>
{
    [SerializeField]
    private TierDelta[] tierDeltas;
    [SerializeField]
    private EnemyDBDictionary dictionary;

    public static TierDelta GetTierDelta(int tier)
    {
        // Tiers are 1-based, so tier 1 reads tierDeltas[0].
        return instance.tierDeltas[tier - 1];
    }

    protected override void Update()
    {
        Debug.Log("Update...");
        foreach (var key in dictionary.Keys)
        {
            var data = dictionary[key];
            if (data.prefab == null)
                continue;
            data.prefab.defaultMaxHp = data.hp;
            data.prefab.defaultDamage = data.damage;
            data.prefab.defaultSpeed = data.speed;
        }
    }

    public static Enemy GetEnemyInstance(EnemyType type, int tier)
    {
        // The type must have an entry; its prefab is cloned, so the stored prefab itself is not
        // changed here.
        EnemyDBData data = instance.dictionary[type];
        Enemy enemy = data.prefab;
        Enemy inst = Instantiate(enemy);
        inst.SetTierDelta(instance.tierDeltas[tier - 1]);
        inst.gameObject.SetActive(false);
        return inst;
    }

    protected override void Initialize()
    {
        base.Initialize();

        // Sizes the array to TierDB's tier count so each 1-based tier has a slot; the entries of
        // the new array start as null.
        tierDeltas = new TierDelta[TierDB.GetMaxTier()];
    }

    protected override SerializableDictionary<EnemyType, EnemyDBData> GetDictionary()
    {
        return dictionary;
    }
}
