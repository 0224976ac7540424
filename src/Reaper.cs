/*
 * Hero with three skill inputs: the shotgun on SkillA, Death Blossom on SkillB and Wraith Form on
 * SkillC. Each input is ignored while the hero is immune. Death Blossom is also the ultimate skill
 * and needs ultimateCount above zero, while Wraith Form is the normal skill. Death and
 * resurrection hide and show the arm and body sprites on top of the base behaviour, and Death
 * Blossom toggles the same renderers during its effect.
 */
using UnityEngine;

public class Reaper : Hero {
    public Skill_HellfireShotguns hellFireShotguns;
    public Skill_DeathBlossom deathBlossom;
    public Skill_WraithForm wraithform;

    public SpriteRenderer legSpriteRenderer;
    public SpriteRenderer bodySpriteRenderer;
    public SpriteRenderer[] armSpriteRenderers;
    public Animator bodyAnimator;

    /// <summary>
    /// Gives both damaging skills this hero as owner, since their Damage property reads the owner's
    /// damage.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        deathBlossom.SetOwner(this);
        hellFireShotguns.SetOwner(this);
    }

    protected override void Death() {
        base.Death();
        for (int i = 0; i < armSpriteRenderers.Length; i++) {
            armSpriteRenderers[i].enabled = false;
        }

        bodySpriteRenderer.enabled = false;
    }

    public override void Resurrection() {
        base.Resurrection();

        for (int i = 0; i < armSpriteRenderers.Length; i++) {
            armSpriteRenderers[i].enabled = true;
        }

        bodySpriteRenderer.enabled = true;
    }

    public void Attack() {
        bodyAnimator.SetTrigger("Attack");
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        // Removes the gamepad skill handlers so a destroyed hero is no longer called.
        gamePad.OnPressSkillA -= HellFireShotguns;
        gamePad.OnPressSkillB -= DeathBlossom;
    }

    private void DeathBlossom() {
        // Does nothing when no ultimate charges remain. The charge itself is spent inside
        // Skill_DeathBlossom, not here.
        if (ultimateCount == 0) {
            return;
        }

        SkillParameter parameter = new SkillParameter();
        parameter.layer = "Hero Bullet";
        parameter.bcc = this;
        deathBlossom.Active(parameter);
    }

    private void HellFireShotguns() {
        SkillParameter parameter = new SkillParameter();
        parameter.layer = "Hero Bullet";
        // A rotation with quaternion y of 0 (unrotated) shoots left. A 180 degree turn about Y
        // gives y of 1 and shoots right.
        parameter.direction = transform.rotation.y == 0 ? Vector2.left : Vector2.right;
        parameter.bcc = this;

        hellFireShotguns.Active(parameter);
    }

    /// <summary>
    /// ContextMenu lets WraithForm be triggered from the Inspector as well as through SkillC.
    /// </summary>
    [ContextMenu("WraithForm")]
    void WraithForm() {
        SkillParameter parameter = new SkillParameter();
        parameter.bcc = this;

        wraithform.Active(parameter);
    }

    protected override void SkillA() {
        // Skill inputs are ignored while immune, which includes the whole of Death Blossom because
        // that skill makes the hero immune for its duration.
        if (isImmune) {
            return;
        }

        HellFireShotguns();
    }

    protected override void SkillB() {
        if (isImmune) {
            return;
        }

        DeathBlossom();
    }

    protected override void SkillC() {
        if (isImmune) {
            return;
        }

        WraithForm();
    }

    protected override Skill GetUltimateSkill() {
        return deathBlossom;
    }

    protected override Skill GetNormalSkill() {
        return wraithform;
    }


}
