/*
 * Trigger collider that reports each character tagged Enemy or Hero at most once per activation
 * through OnHit. On clears the list of already-hit characters and enables the collider; Off only
 * disables it, so the list lasts until the next On.
 */
using System.Collections.Generic;
using UnityEngine;

public class HitZone : MonoBehaviour {
    [SerializeField]
    private Collider2D collider2D;

    private List<BaseCharacterController> hits = new List<BaseCharacterController>();

    public event System.Action<BaseCharacterController> OnHit;

    public void On() {
        hits.Clear();
        collider2D.enabled = true;
    }

    public void Off() {
        collider2D.enabled = false;
    }

    private void OnTriggerEnter2D(Collider2D collider) {
        if (!collider.CompareTag("Enemy") && !collider.CompareTag("Hero"))   return;
        BaseCharacterController bcc = collider.GetComponent<BaseCharacterController>();

        // The same character entering again during one activation raises OnHit only once.
        if (hits.Contains(bcc)) return;
        hits.Add(bcc);

        if (OnHit != null)  OnHit(bcc);
    }
}
