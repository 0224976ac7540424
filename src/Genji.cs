/*
 * Hero with three skills: shuriken, swift strike and dragon sword. Awake makes this hero the owner
 * of each skill, and GetNormalSkill and GetUltimateSkill report swift strike and dragon sword.
 * SkillA to SkillC decide what each input does, and death and resurrection also hide and show the
 * body sprite.
 */
using UnityEngine;

public class Genji : Hero
{
    [SerializeField]
    Skill_Shuriken shuriken;
    [SerializeField]
    Skill_SwiftStrike swiftStrike;
    [SerializeField]
    Skill_DragonSword draonSword;

    public SpriteRenderer bodySpriteRenderer;
    public Animator bodyAnimator;

    protected override void Awake()
    {
        base.Awake();
        shuriken.SetOwner(this);
        swiftStrike.SetOwner(this);
        draonSword.SetOwner(this);
    }


    protected override Skill GetNormalSkill()
    {
        return swiftStrike;
    }

    protected override Skill GetUltimateSkill()
    {
        return draonSword;
    }

    protected override void SkillA()
    {
        // While the dragon sword is active, the attack input swings the sword instead of throwing
        // a shuriken.
        if(draonSword.isActived)
        {
            draonSword.Hack();
            bodyAnimator.SetTrigger("Attack");
        }
        else
        {
            bodyAnimator.SetTrigger("Attack");
            SkillParameter parameter = new SkillParameter();
            parameter.layer = "Hero Bullet";
            // rotation.y is the quaternion component, which is 0 when the hero is unturned (facing
            // left) and nonzero after a turn about Y, which picks right.
            parameter.direction = transform.rotation.y == 0 ? Vector2.left : Vector2.right;

            shuriken.Active(parameter);
        }
    }

    protected override void SkillB()
    {
        // With no ultimate charges left, the input does nothing.
        if (ultimateCount == 0)
            return;

        SkillParameter parameter = new SkillParameter();

        parameter.bcc = this;
        draonSword.Active(parameter);
    }

    protected override void SkillC()
    {
        SkillParameter parameter = new SkillParameter();
        parameter.direction = transform.rotation.y == 0 ? Vector2.left : Vector2.right;
        parameter.bcc = this;
        swiftStrike.Active(parameter);
    }

    protected override void Death()
    {
        // The body is hidden before the base death logic runs and shown again in Resurrection.
        bodySpriteRenderer.enabled = false;
        base.Death();
    }

    public override void Resurrection()
    {
        bodySpriteRenderer.enabled = true;
        base.Resurrection();
    }
}
