/*
 * Summon skill for Dva's mech. It holds the HP multiplier that Dva reads and owns the mech's
 * attack and self-destruct skills. Active_ plays the Call animation and, on every call after the
 * first, Resurrection too. Attack and Bomb pass default parameters on to the child skills.
 */
using UnityEngine;

public class Skill_CallMech : Skill {
    [SerializeField]
    public  float           hp;
    [SerializeField]
    private float           attackDamage;
    [SerializeField]
    private float           boosterDamage;

    [SerializeField]
    private Animator        m_mechAnimator;
    [SerializeField]
    private Animator        m_callAnimator;
    [SerializeField]
    private Animator        m_attackAnimator;

    [SerializeField]
    private Skill_MechAttack attack;
    [SerializeField]
    private Skill_MechBomb   bomb;

    /// <summary>
    /// Set by the first activation and never cleared here.
    /// </summary>
    private bool             alreadyUsed;

    protected override void Awake() {
        base.Awake();

        attack.SetOwner(owner);
        bomb.SetOwner(owner);
    }

    protected override void Active_(SkillParameter parameter) {
        if (alreadyUsed) {
            m_mechAnimator.SetTrigger("Resurrection");

        }
        m_callAnimator.SetTrigger("Call");
        alreadyUsed = true;
    }

    public void Attack() {
        attack.Active(default(SkillParameter));
        m_attackAnimator.SetTrigger("Attack");
    }

    public void Bomb() {
        bomb.Active(default(SkillParameter));
    }
}
