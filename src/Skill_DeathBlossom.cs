/*
 * Reaper's ultimate skill. It spends one ultimate charge, hides the hero's sprites, plays two
 * after-image effects, makes the hero immune for during seconds and triggers the Ultimate
 * animation. Two coroutines then run against the activation time. One plays a shot sound every 0.2
 * s and shows the body sprite again once the loop ends. The other pulses the range collider on and
 * off every hitCheckCycle seconds, and at the end restores legs and arms and returns the animator
 * to Idle. Enemies entering the pulsing trigger take Damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Skill_DeathBlossom : Skill {
    public float during;
    private bool isOn;

    public Collider2D range;

    public AudioClip[] shotSounds;
    public AfterImage ai1;
    public AfterImage ai2;

    public float hitCheckCycle;

    Dictionary<Enemy, float> atHits;
    protected override void Awake() {
        base.Awake();
        atHits = new Dictionary<Enemy, float>();
    }

    protected override void Active_(SkillParameter parameter) {
        // parameter.bcc must be a Reaper, since the as-cast gives null for any other type and the
        // next line dereferences it.
        var reaper = parameter.bcc as Reaper;
        reaper.ultimateCount--;

        reaper.legSpriteRenderer.enabled = false;
        for (int i = 0; i < reaper.armSpriteRenderers.Length; i++) {
            reaper.armSpriteRenderers[i].enabled = false;
        }
        reaper.bodySpriteRenderer.enabled = false;
        ai1.Play(during);
        // The second after-image lasts one second less than the first.
        ai2.Play(during - 1);
        reaper.Immune(during);
        range.enabled = true;
        reaper.bodyAnimator.SetTrigger("Ultimate");

        StartCoroutine(HitCheck(reaper));

        StartCoroutine(SoundPlayer(reaper));
    }

    IEnumerator SoundPlayer(Reaper reaper) {
        
        while (Time.time < atActive + during - 0.5f) {
            yield return new WaitForSeconds(0.2f);
            AudioManager.GetInstance().PlaySFX(shotSounds);
        }

        reaper.bodySpriteRenderer.enabled = true;
        
    }

    IEnumerator HitCheck(Reaper reaper) {
        
        while (Time.time < atActive + during) {
            // Switching the collider back on each cycle makes Unity raise OnTriggerEnter2D again
            // for enemies already inside. Example: with during 3 and hitCheckCycle 0.5, an enemy
            // that stays in range is hit about six times.
            range.enabled = true;
            yield return new WaitForSeconds(hitCheckCycle);
            range.enabled = false;

        }

        reaper.legSpriteRenderer.enabled = true;
        for (int i = 0; i < reaper.armSpriteRenderers.Length; i++) {
            reaper.armSpriteRenderers[i].enabled = true;
        }
        reaper.bodyAnimator.SetTrigger("Idle");

        atHits.Clear();
        range.enabled = false;
    }

    void OnTriggerEnter2D(Collider2D collider) {
        // Only colliders tagged Enemy take damage.
        if (collider.tag != "Enemy") {
            return;
        }

        var enemy = collider.GetComponent<Enemy>();
        enemy.Hited(Damage);
    }
}
