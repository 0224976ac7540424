/*
 * Reaper's short-range shotgun. Activating it enables the range trigger for during seconds and
 * plays a shot sound plus both the shotgun and hero attack animations. Each collider tagged Enemy
 * that enters the trigger in that window takes Damage once per entry.
 */
using UnityEngine;
using System;

public class Skill_HellfireShotguns : Skill {
    public float during;
    public Animator shotGunAnimator;
    public Collider2D range;
    public AudioClip[] shotSounds;
    protected override void Active_(SkillParameter parameter) {
        // parameter.bcc must be a Reaper, because reaper.Attack is called below.
        var reaper = parameter.bcc as Reaper;
        range.enabled = true;
        Action cancelDetection = () => {
            range.enabled = false;
        };
        AudioManager.GetInstance().PlaySFX(shotSounds);
        shotGunAnimator.SetTrigger("Attack");
        reaper.Attack();

        StartCoroutine(Extension.After(cancelDetection, during));
    }

    void OnTriggerEnter2D(Collider2D collider) {
        if (collider.tag != "Enemy") {
            return;
        }

        var enemy = collider.GetComponent<Enemy>();
        enemy.Hited(Damage);
    }
}
