/*
 * One platform chunk: it measures its width from its PlatForm-tagged sprites and activates its
 * living child enemies once the chunk becomes visible to a camera.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class PlatformSet : MonoBehaviour
{
    [HideInInspector] public float width;
    Enemy[] enemys_;
    public Enemy[] enemys {
        get {
            if (enemys_ == null) {
                // Passing true includes inactive children, so enemies switched off by EnemyVisible
                // are still found; the array is cached on first use.
                enemys_ = GetComponentsInChildren<Enemy>(true);
            }

            return enemys_;
        }
    }

    bool isVisible;
    bool isVisibled;

    void Awake() {
        InitializeWidth();
    }

    void OnPreRender() {

    }

    void LateUpdate() {
        // isVisibled holds the last state applied, so enemies are toggled only when isVisible
        // differs from it; only OnBecameVisible sets isVisible, and only to true.
        if (isVisible == isVisibled) return;
        EnemyVisible(isVisible);
    }

    void EnemyVisible(bool flag) {
        for (int i = 0; i < enemys.Length; i++) {
            var enemy = enemys[i];
            if (enemy.isDeath) continue;
            enemy.gameObject.SetActive(flag);
        }
        isVisibled = flag;
    }

    private void OnBecameVisible() {
        isVisible = true;
    }

    [ContextMenu("InitializeWidth")]
    void InitializeWidth() {
        var spriteRenderers = GetComponentsInChildren<SpriteRenderer>();
        foreach(var s in spriteRenderers) {
            if (s.tag != "PlatForm") continue;
            var sprite = s.sprite;
            float width = sprite.bounds.size.x;
            float scale = s.transform.localScale.x;
            float w = width * scale;

            // Awake runs inside Instantiate, before PlatformManager moves the set, so these
            // positions are still the prefab's own.
            this.width = Mathf.Max(this.width, w + s.transform.position.x);
        }
    }
}
