/*
 * Mech boost that, for `during` seconds, drives Dva horizontally in her facing direction and makes
 * her immune. While active it damages enemies it touches and disables enemy bullets it overlaps.
 * ActivePhase switches the zones and sprites on, waits, then switches them back and calls ReMove.
 * Meanwhile, FixedUpdate forces vertical velocity from isUp, which MoveUp and MoveDown set. Dva
 * reads isUsing to redirect her own input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Skill_Boosters : Skill {
    [SerializeField]
    private HitZone         hitZone;
    [SerializeField]
    private ProjectileZone  projectileZone;
    [SerializeField]
    private Dva             dva;
    [SerializeField]
    private float           during;
    [SerializeField]
    private float           speed;

    [SerializeField]
    private SpriteRenderer  boosterSprite;

    private SpriteRenderer  spriteRenderer;

    [SerializeField]
    private float jumpSpeed;

    private bool            isUp;


    public bool isUsing { get; private set; }

    protected override void Awake() {
        base.Awake();

        spriteRenderer  = GetComponent<SpriteRenderer>();

        hitZone.Off();
        projectileZone.Off();
        hitZone.OnHit                   += OnHit;
        projectileZone.OnProjectileStay += OnProjectileHit;
    }

    public void MoveUp() {
        isUp = true;
    }

    public void MoveDown() {
        isUp = false;
    }

    private void FixedUpdate() {
        if (!isUsing) return;

        // Every physics step of a boost replaces vertical velocity: upward at jumpSpeed after
        // MoveUp, downward otherwise.
        float realJumpSpeed = (isUp) ? jumpSpeed : -jumpSpeed;


        dva.rigidbody2D.velocity = new Vector2(dva.rigidbody2D.velocity.x, realJumpSpeed);
    }

    private void OnHit(BaseCharacterController bcc) {
        if (!bcc.CompareTag("Enemy"))   return;

        // Only Enemy-tagged characters take damage; Hero-tagged ones that HitZone reports are
        // skipped.
        bcc.Hited(Damage);
    }

    private void OnProjectileHit(Projectile projectile) {
        if (projectile.layer != "Enemy Bullet") return;

        projectile.gameObject.SetActive(false);
    }

    protected override void Active_(SkillParameter parameter) {
        StartCoroutine(ActivePhase());
    }

    private IEnumerator ActivePhase() {
        dva.jumpCount           = 2;
        isUsing                 = true;
        // Each boost starts descending until MoveUp is called.
        isUp                    = false;
        hitZone.On();
        projectileZone.On();
        dva.mechRenderer.enabled= false;
        spriteRenderer.enabled  = true;
        dva.Immune(during);
        
        boosterSprite.enabled = true;

        // For example, facing right with speed 2 and defaultSpeed 3 gives a velocity of 6.
        dva.velocity = dva.FacingDirection().x * speed * dva.defaultSpeed;

        yield return new WaitForSeconds(during);

        hitZone.Off();
        projectileZone.Off();
        dva.mechRenderer.enabled= true;
        spriteRenderer.enabled  = false;
        isUsing                 = false;
        boosterSprite.enabled = false;

        // Velocity is cleared before ReMove, so a held direction restarts walking and with none
        // held Dva stays stopped.
        dva.velocity = 0;
        dva.ReMove();
    }

}
