/*
 * Spawns its prefab at most once, in Awake, with probability generateRatio. Subclasses compute
 * that ratio in UpdateGenerateRatio, which runs after player has been fetched from
 * Player.GetInstance.
 */
using UnityEngine;
using System;

public abstract class RatioGenerator : MonoBehaviour {
    public GameObject prefab;
    public float defaultGenerateRatio;
    protected float generateRatio;

    protected Player player;

    protected abstract void UpdateGenerateRatio();
    private SpriteRenderer debugSpriteRenderer;
    private void Awake() {
        player = Player.GetInstance();
        UpdateGenerateRatio();

        debugSpriteRenderer = GetComponent<SpriteRenderer>();
        // Any SpriteRenderer on the generator is hidden at runtime.
        if (debugSpriteRenderer != null) {
            debugSpriteRenderer.enabled = false;
        }

        float random = UnityEngine.Random.Range(0.0f, 1.0f);

        // A ratio of 0.25 spawns roughly one time in four. A ratio above 1 always spawns, and a
        // ratio of 0 never does.
        if (random < generateRatio) {
            Generate();
        }
    }

    private void Generate() {
        GameObject go = Instantiate(prefab, transform);
        go.transform.position = transform.position;
    }
}
