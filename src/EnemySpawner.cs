/*
 * Places one enemy at its own position when it wakes, picked at random from the types flagged true
 * in toSpawns. Whether it spawns depends on a random roll against the current tier's generate
 * chance, and a flagged Boss always spawns.
 */
using System.Linq;
using UnityEngine;


[System.Serializable]
public class EnemySpawnDictionary : SerializableDictionary<EnemyType, bool>
{
}

public class EnemySpawner : MonoBehaviour
{
    [SerializeField]
    private EnemySpawnDictionary toSpawns;
    public int sight = 10;

    void Awake()
    {
        // Hides the spawner's own sprite during play.
        GetComponent<SpriteRenderer>().enabled = false;
        var stagePage = StagePage.GetInstance();
        var tier = stagePage.tier;
        var tierDelta = EnemyDB.GetTierDelta(tier);

        var generateRatio = "0~1".Random();
        // For example, a generate value of 0.3 spawns on rolls below 0.3, about three times in
        // ten.
        var toGenerate =
            (generateRatio < tierDelta.generate) || (toSpawns.ContainsKey(EnemyType.Boss) && toSpawns[EnemyType.Boss]);
        if (toGenerate)
            Generate(null);

    }
    void Generate(TierDelta tierDelta)
    {
        var toSpawn_common = toSpawns.Keys.Where(key => toSpawns[key]).ToList();
        var rand = "0~" + toSpawn_common.Count;
        // Random.Range on floats can return its upper bound. With 3 types, a roll of 3.0 becomes 3
        // and is clamped to index 2.
        int randomIndex = Mathf.Min((int)rand.Random(), toSpawn_common.Count - 1);
        // With no flagged types the clamp gives -1, so this return must come before the index is
        // used.
        if (toSpawn_common.Count == 0)
            return;
        EnemyType type = toSpawn_common[randomIndex];

        Enemy enemy = EnemyDB.GetEnemyInstance(type, StagePage.GetInstance().tier);
        enemy.transform.parent = transform;
        enemy.transform.localPosition = Vector2.zero;
        // The spawner's sight is handed to the enemy as its safety distance.
        enemy.safetyDistance = sight;
    }

}
