/*
 * Trigger collider that reports projectiles entering or staying inside it, each at most once per
 * activation. On clears the seen list and enables the collider; Off disables it. Enter and stay
 * share one list, so a projectile reported by one event is not reported by the other until the
 * next On.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProjectileZone : MonoBehaviour {
    [SerializeField]
    private Collider2D collider2D;

    private List<Projectile> hits = new List<Projectile>();

    public event System.Action<Projectile> OnProjectileEnter;
    public event System.Action<Projectile> OnProjectileStay;

    public void On() {
        hits.Clear();
        collider2D.enabled = true;
    }

    public void Off() {
        collider2D.enabled = false;
    }

    private void OnTriggerEnter2D(Collider2D collider) {
        Projectile p = collider.GetComponent<Projectile>();
        // Colliders without a Projectile component are ignored by both events.
        if (p == null) return;

        if (hits.Contains(p))   return;
        hits.Add(p);

        if (OnProjectileEnter != null) OnProjectileEnter(p);
    }

    private void OnTriggerStay2D(Collider2D collider) {
        Projectile p = collider.GetComponent<Projectile>();
        if (p == null) return;

        if (hits.Contains(p))   return;
        hits.Add(p);

        if (OnProjectileStay != null) OnProjectileStay(p);
    }
}
