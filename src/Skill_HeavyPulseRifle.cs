/*
 * Skill that fires one horizontal projectile from its shooter, using the skill's Damage and the
 * direction and layer from the parameter.
 */
using UnityEngine;

public class Skill_HeavyPulseRifle : Skill {

    public Shooter shooter;

    Player player;

    protected override void Active_(SkillParameter parameter) {
        var direction = parameter.direction;
        var layer = parameter.layer;
        shooter.Shoot(Damage, direction, layer);
    }
}
