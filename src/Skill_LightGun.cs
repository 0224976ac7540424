/*
 * Fires one shot through the shooter with the skill's Damage and the parameter's direction and
 * layer, playing the shoot sound first.
 */
using UnityEngine;

public class Skill_LightGun : Skill {
    [SerializeField]
    private Shooter         shooter;
    [SerializeField]
    private AudioClip       shootSound;

    protected override void Active_(SkillParameter parameter) {
        Vector2 direction   = parameter.direction;
        string layer        = parameter.layer;
        
        AudioManager.GetInstance().PlaySFX(shootSound);
        shooter.Shoot(Damage, direction, layer);
    }

}
