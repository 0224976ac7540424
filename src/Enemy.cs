using UnityEngine;

/// <summary>
/// Base of the enemies: waits, closes in on the hero and attacks it within attackDistance.
/// </summary>
public class Enemy : BaseCharacterController {
    public AudioClip shootSound;
    public AudioClip[] explosionSounds;

    public float attackDistance;
    /// <summary>
    /// It stops closing in at this distance; Boss raises it to 100 during its laser.
    /// </summary>
    public float minApproachDistance;
    /// <summary>
    /// While isSafety, it stays put until the hero comes this close; EnemySpawner sets it to its
    /// sight.
    /// </summary>
    public float safetyDistance;
    public bool isSafety = true;
    /// <summary>
    /// Seconds between two attacks.
    /// </summary>
    public float attackDelay;

    protected Hero hero;
    float atAttack;

    protected override void Start() {
        base.Start();
        hero = Hero.instance;
    }

    /// <summary>
    /// Tier deltas are fractions of the table's stats, e.g. hp 0.5 of defaultMaxHp 64 gives 32.
    /// maxHp is set first so the Hp setter clamps against it.
    /// </summary>
    public virtual void SetTierDelta(TierDelta tierDelta) {
        maxHp = (int) (defaultMaxHp * tierDelta.hp);
        Hp = maxHp;
        damage = (int) (defaultDamage * tierDelta.damage);
    }

    protected override void Update() {
        base.Update();
        if (isDeath) return;

        if (hero == null || hero.isDeath) {
            Stop();
            return;
        }

        float sqrDistance = ((Vector2)(hero.transform.position - transform.position)).sqrMagnitude;
        if (isSafety && safetyDistance * safetyDistance < sqrDistance) {
            Stop();
            return;
        }

        Approach(hero.transform);
        if (sqrDistance <= attackDistance * attackDistance) Attack(hero);
    }

    /// <summary>
    /// Walks toward the target until within minApproachDistance, then stops facing it.
    /// </summary>
    protected virtual void Approach(Transform target) {
        Vector2 direction = target.position - transform.position;
        if (minApproachDistance * minApproachDistance < direction.sqrMagnitude) {
            Move(direction);
        } else {
            Facing(direction);
            Stop();
        }
    }

    /// <summary>
    /// False while either side is dead or attackDelay has not passed since the last attack;
    /// subclasses act only on true.
    /// </summary>
    protected virtual bool Attack(BaseCharacterController target) {
        if (isDeath || target.isDeath) return false;
        if (Time.time < atAttack + attackDelay) return false;

        atAttack = Time.time;
        animator.SetTrigger("Attack");
        return true;
    }

    protected override void Death() {
        if (isDeath) return;
        base.Death();
        audioManager.PlaySFX(explosionSounds);
    }
}
