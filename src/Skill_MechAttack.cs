/*
 * Mech melee attack. It enables a box trigger for coolTime seconds to collect the enemies inside,
 * then damages each collected enemy once. After that it flashes two hit effects in turn,
 * attackInterval apart, with a sound for each. The hits list is cleared per attack, so an enemy
 * takes one hit per activation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Skill_MechAttack : Skill {
    [SerializeField]
    private float           attackInterval;
    [SerializeField]
    private AudioClip       m_attackSound;
    [SerializeField]
    private SpriteRenderer[] m_hitEffects;

    private BoxCollider2D   boxCollider;

    private List<Enemy>     hits = new List<Enemy>();

    protected override void Awake() {
        base.Awake();

        foreach (SpriteRenderer hitEffect in m_hitEffects) {
            // Detached, the effects keep their world position independent of the mech's.
            hitEffect.transform.parent = null;
        }

        boxCollider = GetComponent<BoxCollider2D>();
    }

    protected override void Active_(SkillParameter parameter) {
        StartCoroutine(Attack());
    }

    private IEnumerator Attack() {
        hits.Clear();

        boxCollider.enabled = true;
        // The collection window lasts coolTime seconds.
        yield return new WaitForSeconds(coolTime);
        boxCollider.enabled = false;

        AudioManager.GetInstance().PlaySFX(m_attackSound);

        // Damage lands only after the window closes; with coolTime 0.5, an enemy entering at 0.3 s
        // is hit at 0.5 s.
        for (int i = 0; i < hits.Count; i++) {
            Enemy e = hits[i];
            e.Hited(Damage);
        }

        // Uses the first two hit effects, so m_hitEffects needs at least two entries.
        for (int i = 0; i < 2; i++) {
            AudioManager.GetInstance().PlaySFX(m_attackSound);
            m_hitEffects[i].enabled = true;
            yield return new WaitForSeconds(attackInterval);
            m_hitEffects[i].enabled = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D collider) {
        if (collider.tag != "Enemy") return;

        Enemy e = collider.GetComponent<Enemy>();
        if (hits.Contains(e))   return;

        hits.Add(e);
    }

    /// <summary>
    /// Stay uses the same duplicate check, so either callback may add an enemy, but only once.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collider) {
        if (collider.tag != "Enemy") return;

        Enemy e = collider.GetComponent<Enemy>();
        if (hits.Contains(e))   return;

        hits.Add(e);
    }
}
