/*
 * Delayed explosion. It plays a charge sound, waits `after` seconds and enables a circle trigger
 * for three end-of-frame waits, then plays the bomb sound and disables it. An enemy entering
 * during that window is damaged on entry; there is no list, so damage follows each enter event.
 */
using UnityEngine;
using System.Collections;

public class Skill_MechBomb : Skill {
    [SerializeField]
    private float           after;
    [SerializeField]
    private AudioClip       chargeSound;
    [SerializeField]
    private AudioClip       bombSound;

    private CircleCollider2D circleCollider;

    protected override void Awake() {
        base.Awake();

        circleCollider = GetComponent<CircleCollider2D>();
    }

    protected override void Active_(SkillParameter parameter) {
        StartCoroutine(Bomb());
    }

    private IEnumerator Bomb() {
        AudioManager.GetInstance().PlaySFX(chargeSound);

        yield return new WaitForSeconds(after);
        circleCollider.enabled = true;
        // The collider stays on across three frame ends, and only in that window can
        // OnTriggerEnter2D fire.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        AudioManager.GetInstance().PlaySFX(bombSound);
        circleCollider.enabled  = false;
    }

    private void OnTriggerEnter2D(Collider2D collider) {
        if (collider.tag != "Enemy") return;

        Enemy e = collider.GetComponent<Enemy>();
        e.Hited(Damage);
    }
}
