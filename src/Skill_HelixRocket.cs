/*
 * Fires one projectile and plays the AfterImage in its children for 0.4 s. That step is skipped
 * when a closed shooter returns null.
 */
using UnityEngine;

public class Skill_HelixRocket : Skill {
    public Shooter shooter;
    protected override void Active_(SkillParameter parameter) {
        var direction = parameter.direction;
        var layer = parameter.layer;
        var projectile = shooter.Shoot(Damage, direction, layer);
        if (projectile != null) {
            projectile.GetComponentInChildren<AfterImage>().Play(0.4f);
        }
    }
}
