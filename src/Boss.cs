/*
 * Boss enemy that fires a volley of head missiles when the hero is above it and a charged laser
 * otherwise, and also hits the hero on contact. Update aims the head turret, deals contact damage
 * at most once per second and switches the leg animator between Idle and Move from velocity.
 * Attack schedules delayed lambdas through After coroutines, and nextAttack acts as the gate both
 * for starting an attack and for those lambdas. During a laser, isHold freezes the Facing
 * overrides. Death zeroes damage, pushes nextAttack far ahead and plays every explosion before the
 * base death runs.
 */
using UnityEngine;
using System.Collections;

public class Boss : Enemy {
    public  AudioClip        chargingSound;
    public  AudioClip        laserSound;
    public  AudioClip        walkSound;
    public  Animator        bodyAnimator;
    public  Animator        legAnimator;

    public  Transform       shooter;
    public  Transform       headShooter;
    public  Shooter         headShooterHole;

    public  HitEffector[]   explosions;

    /// <summary>
    /// Seconds of cooldown set when a laser attack starts; missileDelay plays the same role for the
    /// missile volley.
    /// </summary>
    public  float           laserDelay;
    public  float           missileDelay;
    /// <summary>
    /// Interval between checks that play the walk sound while the tracked animator is in its Move
    /// state.
    /// </summary>
    public  float           moveSoundDelay;

    /// <summary>
    /// Time.time of the last contact hit, compared in Update against a one-second window.
    /// </summary>
    private float           atCloseAttack;
    /// <summary>
    /// Time.time before which Attack refuses to start; the queued lambdas also read it to detect
    /// that Death pushed it far ahead.
    /// </summary>
    private float           nextAttack;

    public  bool            isHold;

    protected override void Awake() {
        base.Awake();

        isSafety    = false;

        // Points the shared animator field at the legs, so MoveSound checks the leg state.
        animator    = legAnimator;

        // This loop runs for the life of the object; nothing here stops it.
        StartCoroutine(MoveSound());
    }

    public override void SetTierDelta(TierDelta tierDelta) {
        base.SetTierDelta(tierDelta);
        // Speed is the tier multiplier times the default, truncated: tier speed 1.5 with
        // defaultSpeed 3 gives 4.5, stored as 4.
        this.speed = (int) (tierDelta.speed * defaultSpeed);
    }

    protected override void Death() {
        // Zero damage also makes contact hits and any shot fired by a still-queued action
        // harmless.
        damage      = 0;
        nextAttack  += 100;         // 공격 금지
        // The base death is delayed until the explosion sequence has finished.
        StartCoroutine(Explosions());
    }

    private IEnumerator Explosions() {
        // Explosions go off one at a time, 0.2 s apart, so with five effectors base.Death runs
        // about one second after Death.
        for(int i = 0; i < explosions.Length; i++) {
            HitEffector explosion = explosions[i];

            explosion.ActiveExplosion();
            audioManager.PlaySFX(explosionSounds);
            yield return new WaitForSeconds(0.2f);
        }

        base.Death();
    }

    private IEnumerator MoveSound() {
        while (true) {
            yield return new WaitForSeconds(moveSoundDelay);

            // Checks layer 0 of the animator that Awake set to legAnimator.
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("Move")) {
                audioManager.PlaySFX(walkSound);
            }
        }
    }

    protected override void Update() {
        base.Update();

        // While the hero is dead, no contact damage, aiming or leg animation updates happen.
        if (hero.isDeath) return;


        // 2.25 is 1.5 squared, so contact damage applies within 1.5 units in x and y, at most once
        // per second.
        if (((Vector2)(hero.transform.position - transform.position)).sqrMagnitude < 2.25f 
            && atCloseAttack + 1 < Time.time) {
            if (hero.isDeath) return;
            hero.Damaged(damage);
            atCloseAttack = Time.time;
        }

        Vector2 direction = (hero.transform.position - transform.position);

        // The turret re-aims only when the hero is more than half a unit above the shooter and on
        // the side the boss faces.
        if (shooter.position.y + 0.5f < hero.transform.position.y) {
            // 현재 위치에서 타깃으로 가는 방향
            if (0 < direction.x * FacingDirection().x) {
                float z = 0;
                // Atan2 yields degrees in -180..180; adding 180 and taking Abs maps this into
                // 0..360. For a hero up and to the left, direction (-1, 1) gives 135, which
                // becomes 315.
                float angle = Mathf.Abs(Mathf.Atan2(direction.y, direction.x) * 180 / Mathf.PI + 180);

                // For a hero on the right, the turret is flipped 180 around x and the angle
                // negated, so the same formula serves that side.
                if (transform.position.x < hero.transform.position.x) {
                    z = 180;
                    angle *= -1;
                }

                headShooter.transform.rotation = Quaternion.Euler(new Vector3(z, 0, angle));
            }
        }

        // Triggers are set only when the current state differs, so they are not re-fired every
        // frame.
        if (velocity == 0) {
            if (!legAnimator.GetCurrentAnimatorStateInfo(0).IsName("Idle")) {
                legAnimator.SetTrigger("Idle");
            }
        } else {
            if (!legAnimator.GetCurrentAnimatorStateInfo(0).IsName("Move")) {
                legAnimator.SetTrigger("Move");
            }
        }
    }

    protected override bool Attack(BaseCharacterController target) {
        // When base.Attack refuses, no cooldown is set and nothing is scheduled.
        if (!base.Attack(target)) return false;

        if (Time.time < nextAttack) return false;

        // A hero more than one unit above the shooter gets the missile volley; otherwise the laser
        // runs.
        if (shooter.position.y + 1 < target.transform.position.y) {
            nextAttack = Time.time + missileDelay;
            System.Action action = () => {
                // Returns when nextAttack lies over 50 seconds ahead, which Death's +100 causes,
                // so shots queued before death are dropped.
                if (Time.time + 50 < nextAttack) return;
                Vector2 direction = hero.transform.position - transform.position;
                headShooterHole.Shoot(damage, direction, "Enemy Bullet", true);
                audioManager.PlaySFX(shootSound);
            };
            // Five missiles at 1.0 s through 4.2 s, 0.8 s apart, each aimed at the hero's position
            // at the moment it fires.
            StartCoroutine(action.After(1f));
            StartCoroutine(action.After(1.8f));
            StartCoroutine(action.After(2.6f));
            StartCoroutine(action.After(3.4f));
            StartCoroutine(action.After(4.2f));
        } else {
            nextAttack = Time.time + laserDelay;
            bodyAnimator.SetTrigger("Attack");

            audioManager.PlaySFX(chargingSound);

            System.Action spark = () => {
                if (Time.time + 50 < nextAttack) return;
                float d = FacingDirection().x;
                float ds = (hero.transform.position - this.transform.position).x;
                // Hits only a hero in front (facing x times offset x is positive), closer than
                // attackDistance horizontally and within one unit vertically after raising the
                // hero's y by 0.5. For example, facing right (d = 1) with the hero 3 units right
                // gives 3 > 0.
                if (d*ds > 0 && Mathf.Abs(ds) < attackDistance) {
                    if(Mathf.Abs(hero.transform.position.y + 0.5f - this.transform.position.y) < 1f) {
                        hero.Damaged(damage * 2);
                    }
                }
            };

            // Saved before cantTurn overwrites it, so canTurn can restore it.
            float prevMinApproachDistance = minApproachDistance;

            System.Action spark_sound = () => {
                audioManager.PlaySFX(laserSound);
            };

            System.Action cantTurn = () => {
                isHold              = true;
                // This value stays in place until canTurn restores the saved one.
                minApproachDistance = 100;
            };

            System.Action canTurn = () => {
                isHold                      = false;
                minApproachDistance         = prevMinApproachDistance;
                headShooter.transform.localRotation = Quaternion.identity;
            };

            // Timeline: hold at 0.5 s; laser sound and first spark at 1.2 s; more sparks at 1.6 s
            // and 2.0 s; release at 2.5 s. A hero can take double damage up to three times.
            StartCoroutine(cantTurn.After(0.5f));

            StartCoroutine(spark_sound.After(1.2f));

            StartCoroutine(spark.After(1.2f));
            StartCoroutine(spark.After(1.6f));
            StartCoroutine(spark.After(2f));

            StartCoroutine(canTurn.After(2.5f));
        }

        return true;
    }

    protected override void Facing(Vector2 direction) {
        // While isHold is set, all three facing overrides ignore requests, so the boss keeps
        // facing one way through the laser.
        if (isHold) return;

        base.Facing(direction);
    }

    protected override void FacingLeft() {
        if (isHold) return;

        base.FacingLeft();
    }

    protected override void FacingRight() {
        if (isHold) return;

        base.FacingRight();
    }

}
