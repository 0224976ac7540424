/*
 * Soldier hero whose skill buttons map A to the pulse rifle, B to the tactical visor ultimate and
 * C to the helix rocket. Awake runs the base setup first, then makes this hero the owner of all
 * three skill objects.
 */
using UnityEngine;

public class Soldier : Hero
{
    public AudioClip fireSound;
    public Skill_HeavyPulseRifle heavyPulseRifle;
    public Skill_TacticalVisor tacticalVisor;
    public Skill_HelixRocket herixRocket;

    protected override void Awake() {
        base.Awake();
        heavyPulseRifle.SetOwner(this);
        tacticalVisor.SetOwner(this);
        herixRocket.SetOwner(this);
    }

    public void HeavyPulseRifle() {
        if (isDeath) return;

        audioManager.PlaySFX(fireSound, 1f);

        // While the visor is on, a shot only calls the visor's Hit on its target and fires no
        // projectile; with no target, the sound still plays but nothing is hit.
        if (tacticalVisor.isOn) {
            if (tacticalVisor.target != null) {
                tacticalVisor.Hit();
            }
            return;
        }
        SkillParameter skillParameter = default(SkillParameter);
        skillParameter.layer = "Hero Bullet";
        // Same rule as FacingDirection: an unrotated transform faces left.
        skillParameter.direction = transform.rotation.y == 0 ? Vector2.left : Vector2.right;
        heavyPulseRifle.Active(skillParameter);
    }

    void HerixRocket() {
        SkillParameter skillParameter = default(SkillParameter);
        skillParameter.layer = "Hero Bullet";
        skillParameter.direction = transform.rotation.y == 0 ? Vector2.left : Vector2.right;
        herixRocket.Active(skillParameter);
    }

    public void TacticalVisor() {
        if (isDeath) return;
        // Each use spends one ultimateCount and is refused while the visor is already on.
        if (ultimateCount == 0) return;
        if (tacticalVisor.isOn) return;
        ultimateCount -= 1;
        tacticalVisor.Active(default(SkillParameter));
    }

    protected override void SkillA() {
        HeavyPulseRifle();
    }

    protected override void SkillB() {
        TacticalVisor();
    }

    protected override void SkillC() {
        HerixRocket();
    }

    protected override Skill GetUltimateSkill() {
        return tacticalVisor;
    }

    protected override Skill GetNormalSkill()
    {
        return herixRocket;
    }
}
