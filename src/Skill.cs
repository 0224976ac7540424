/*
 * Base class for skills with a cooldown. Active runs the subclass's Active_ only when canActive is
 * true, then locks the skill until coolTime seconds have passed, which Update checks each frame.
 * Damage scales defaultDamage by the owner's damage, so SetOwner must be called before Damage is
 * read.
 */
using UnityEngine;

public abstract class Skill : MonoBehaviour {
    public float defaultDamage;
    public int Damage {
        // Truncates toward zero: 12.5 × 1.5 = 18.75 gives 18.
        get { return (int)(defaultDamage * owner.damage); }
    }

    protected BaseCharacterController owner;
    public void SetOwner(BaseCharacterController owner) {
        this.owner = owner;
    }

    public float coolTime;
    [HideInInspector] public bool canActive;
    [HideInInspector] public float coolTimeSpan;

    [HideInInspector] protected float atActive;
    protected void Hit(BaseCharacterController target, int damage) {
        target.Hited(damage);
    }

    protected virtual void Awake() {
        canActive = true;
        coolTimeSpan = 0;
    }

    public virtual void Active(SkillParameter parameter) {
        if (!canActive) {
            return;
        }
        // The lock is set before Active_ runs, so an activation whose Active_ does nothing still
        // starts the cooldown.
        canActive = false;
        atActive = Time.time;

        Active_(parameter);
    }

    protected abstract void Active_(SkillParameter parameter);

    /// <summary>
    /// A subclass that overrides Update must call base, or the cooldown never ends.
    /// </summary>
    protected virtual void Update() {
        UpdateCoolTimeSpan();
    }

    void UpdateCoolTimeSpan() {
        if (canActive) {
            return;
        }

        var timeSpan = Time.time - atActive;
        // With coolTime 3 and 1.2 s since activation, coolTimeSpan is 1.8. At 3 s or later it
        // resets to 0 and the skill is ready again.
        coolTimeSpan = coolTime - timeSpan;
        if (coolTimeSpan <= 0) {
            coolTimeSpan = 0;
            canActive = true;
        }
    }
}
