/*
 * A breakable barrel. It loses one hp for each enemy bullet that enters its trigger, and it lets
 * the bullet pass through via Penetrate. While hp is left it plays a hit effect. At zero it turns
 * off its collider, sprite and gravity, plays the explosion effect and deactivates itself three
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Barrel : MonoBehaviour
{
    [SerializeField]
    private int maxHp;

    private int hp;

    [SerializeField]
    private HitEffector hitEffector;

    [SerializeField]
    private float destroySpan;

    [SerializeField]
    private SpriteRenderer spriteRenderer;

    private Rigidbody2D rigidbody2D;
    private Collider2D collider2D;

    private void Awake()
    {
        hp = maxHp;
        rigidbody2D = GetComponent<Rigidbody2D>();
        collider2D = GetComponent<Collider2D>();
        // This replaces any serialized spriteRenderer with the one on this object.
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.CompareTag("Enemy Bullet"))
        {
            Hit();

            var bullet = collider.GetComponent<Projectile>();
            if(bullet != null)
            {
                bullet.Penetrate();
            }
        }
    }

    void Hit()
    {
        hp--;

        if (hp == 0)
        {
            Explosion();
        }
        else
        {
            hitEffector.ActiveHit();
        }
    }

    void Explosion()
    {
        Debug.Log("Explosion..");

        StartCoroutine(IExplosion());
    }

    IEnumerator IExplosion()
    {
        // Turning off the collider first stops further hits, so the explosion runs once.
        this.collider2D.enabled = false;
        this.hitEffector.ActiveExplosion();
        this.rigidbody2D.gravityScale = 0;
        this.spriteRenderer.enabled = false;

        yield return new WaitForSeconds(3);

        gameObject.SetActive(false);
    }
}
