/*
 * On Awake, hides its own SpriteRenderer and decides once, with a random roll, whether to spawn
 * its prefab as a child at its own position.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class ObjectGenerator : MonoBehaviour
{
    [SerializeField, Range(0,1)] private float rate;
    [SerializeField] private GameObject prefab;

    private SpriteRenderer debugSpriteRenderer;

    private void Awake()
    {
        debugSpriteRenderer = GetComponent<SpriteRenderer>();
        debugSpriteRenderer.enabled = false;
        float rand = Random.Range(0f, 1f);
        // The roll is compared against this fixed 0.2, so on average one generator in five spawns.
        rate = 0.2f;
        Debug.Log("Rate is " + rate);
       Debug.Log("Rand is " + rand);
        if (rand < rate)
        {
            this.Generate();
        }
    }

    private void Generate()
    {
        GameObject go = Instantiate(prefab, transform);
        go.transform.position = transform.position;
    }
}
