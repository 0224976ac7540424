/*
 * Adds hero rules on top of the base character. Damage is ignored while immune, during a
 * resurrection's no-hit phase and for resDelay seconds after resurrecting. Death is also held off
 * within resDelay of the last death or resurrection. Resurrection heals the hero, clears enemy
 * bullets, hits enemies in a wide area, then launches the hero upward from just above the dead
 * line.
 */
using System;
using UnityEngine;

public class HeroController : BaseCharacterController
{
    public int hpDecrease;
    public int resurrectionHp;
    [HideInInspector]
    public int ultimateCount;

    [HideInInspector]
    public int maxUltimateCount;

    public event Action OnUpdateUltimateCount;

    Player player;
    MagneticForce magnetic;

    public float poisonTick;
    public float remainPoisonTick;

    protected bool isImmune;

    protected override void Start() {
        base.Start();
    }
    float atDeath;
    float atResurrection;
    bool noHit;
    float resDelay = 3f;

    public override void Damaged(int damage) {
        if (isImmune) return;
        if (noHit) return;
        // Example: resurrected at time 10 with resDelay 3, damage is ignored until time 13.
        if (Time.time < atResurrection + resDelay) return;
       
       
        base.Damaged(damage);
    }

    public virtual void SetInventory(HeroInventory heroData) {
        int tier = StagePage.GetInstance().tier;
        magnetic = GetComponentInChildren<MagneticForce>();
        // The magnet radius grows with the inventory: a magnetic value of 0.6 gives 1.0.
        magnetic.radius = 0.4f + heroData.magnetic.value;
    }

    public void Immune(float during) {
        isImmune = true;
        Action action = () => {
            isImmune = false;
        };
        StartCoroutine(action.After(during));
    }
    protected override void Death() {
        if (isDeath) return;
        if (Time.time < atResurrection + resDelay) return;
        if (Time.time < atDeath + resDelay) return;

        atDeath = Time.time;

        base.Death();
        // Set after base.Death has zeroed the velocity, giving an upward hop; once isDeath is set,
        // the base Update no longer overwrites it.
        rigidbody2D.velocity = Vector2.up * 10f;
    }

    public virtual void Resurrection() {
        Debug.Log("Resurrection");
        noHit = true;
        isDeath = false;
        Hp += resurrectionHp;
        // Integer division: maxHp 100 adds 33 on top of resurrectionHp, and the Hp setter caps the
        // sum at maxHp.
        Hp += maxHp / 3;
        animator.SetTrigger("Resurrection");
        atResurrection = Time.time;
        // A cast over zero distance collects the colliders that overlap a 30 by 1000 box centred
        // on the hero.
        foreach (RaycastHit2D hit in Physics2D.BoxCastAll(transform.position, new Vector2(30, 1000), 0, Vector2.zero)) {

            if(hit.collider.gameObject.layer == LayerMask.NameToLayer("Enemy Bullet")) {
                hit.collider.gameObject.SetActive(false);
            }
            if(hit.collider.tag == "Enemy") {
                Enemy enemy = hit.collider.GetComponent<Enemy>();
                enemy.Hited(150);
            }
        }
        transform.position = new Vector2(transform.position.x, BaseCharacterController.deadLineY + 1);
        // Colliders are switched off so the hero can rise through platforms from below; the
        // delayed action turns them back on and ends noHit.
        Collider2D[] colliders = GetComponents<Collider2D>();
        for (int i = 0; i < colliders.Length; i++) {
            colliders[i].enabled = false;
        }
        rigidbody2D.velocity = Vector2.up * 30f;
        Action action = () => {
            for (int i = 0; i < colliders.Length; i++) {
                colliders[i].enabled = true;
            }
            noHit = false;
        };
        StartCoroutine(action.After(1.5f));
    }

    protected override void Update() {
        base.Update();
        if (isDeath) return;
    }
}
