/*
 * Builds a level as a row of platform sets along x: a start set, length randomly chosen middle
 * sets and a destination set. Each set is placed interval units past the previous set's right edge
 * and is recorded in platformSets.
 */
using UnityEngine;

public class PlatformManager : MonoBehaviour
{
    public PlatformSet prefab_startPlatform;
    public PlatformSet[] prefabs_middlePlatform;
    public PlatformSet prefab_destinationPlatform;
    public float startPositionX;
    public float interval;
    public int length;
    int count;
    public PlatformSet[] platformSets;

    public void Generate(int length) {
        this.count = 0;
        // Two extra slots hold the start and destination sets; the private Instantiate fills the
        // slots in order through count.
        platformSets = new PlatformSet[length + 2];
        var startSet = Instantiate(prefab_startPlatform, startPositionX);
        float currentX = startPositionX + startSet.width;
        for (int i = 0; i < length; i++) {
            // Example: startPositionX 0, a start width of 10 and interval 2 put the first middle
            // set at 12; a width of 8 then moves currentX to 20.
            float nextX = currentX + interval;

            var prefabIndex = Random.Range(0, prefabs_middlePlatform.Length) ;

            var prefab = prefabs_middlePlatform[prefabIndex];


            var next = Instantiate(prefab, nextX);
            currentX = nextX + next.width;
        }
        Instantiate(prefab_destinationPlatform, currentX + interval);
    }

    public void DestroyAll() {
        var prevs = GetComponentsInChildren<PlatformSet>();
        for (int i = 0; i < prevs.Length; i++) {
            Destroy(prevs[i].gameObject);
        }
    }

    PlatformSet Instantiate(PlatformSet prefab, float positionX) {
        var next = Instantiate<PlatformSet>(prefab);
        next.transform.position = new Vector2(positionX, 0);
        next.transform.parent = transform;

        platformSets[this.count++] = next;

        return next;
    }
}
