/*
 * Enemy whose attack activates its bomb skill with the enemy bullet layer and itself as bcc; its
 * speed comes from the tier multiplier times defaultSpeed.
 */
using UnityEngine;

public class ZomnicYellow : Enemy {
    public Skill_ZomnicBomb zomnicBomb;

    public override void SetTierDelta(TierDelta tierDelta) {
        base.SetTierDelta(tierDelta);
        // Truncated to int: tier speed 1.2 with defaultSpeed 5 gives 6, and 1.3 also gives 6 (6.5
        // truncated).
        this.speed = (int) (tierDelta.speed * defaultSpeed);
    }

    protected override void Awake() {
        base.Awake();
        
        zomnicBomb.SetOwner(this);
    }

    protected override bool Attack(BaseCharacterController target) {
        if (!base.Attack(target)) return false;

        SkillParameter param = new SkillParameter();
        param.layer = "Enemy Bullet";
        param.bcc   = this;
        zomnicBomb.Active(param);

        return true;
    }
}
