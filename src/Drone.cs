/*
 * Enemy that flies toward a target and, on reaching or touching a Hero, damages it and dies. Its
 * speed is scaled by the tier's delta.
 */
using UnityEngine;

public class Drone : Enemy
{
    public override void SetTierDelta(TierDelta tierDelta)
    {
        base.SetTierDelta(tierDelta);

        // The cast truncates: a speed delta of 0.5 on a default speed of 3 gives 1.
        speed = (int)(tierDelta.speed * defaultSpeed);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        var target = collision.collider;
        // Contacts after death are ignored.
        if (isDeath)
            return;
        if(target.tag == "Hero")
        {
            Death();
            target.GetComponent<Hero>().Hited(damage);
            // Disabling the collider keeps the dead drone from colliding again.
            GetComponent<Collider2D>().enabled = false;
        }
    }

    void Hit(GameObject target)
    {
        if(target.tag == "Hero")
        {
            target.GetComponent<Hero>().Hited(damage);
        }
        GetComponent<Collider2D>().enabled = false;
        Death();
    }

    protected override void Approach(Transform target)
    {
        if (isDeath)
        {
            Move(Vector2.zero);
            return;
        }
        // Aims half a unit above the target's pivot.
        Vector2 distance = target.position + new Vector3(0, 0.5f) - transform.position;
        // A squared distance under 0.25 means the drone is within 0.5 units, which counts as a
        // hit.
        if(distance.sqrMagnitude < 0.25f)
        {
            Hit(target.gameObject);
        }
        Move(distance);
        distance.Normalize();
        // Normalizing and then scaling keeps the flight speed the same however far away the target
        // is.
        distance *= speed;

        rigidbody2D.velocity = distance;

        if (velocity == 0)
            animator.SetTrigger("Idle");
        else
            animator.SetTrigger("Move");
    }
}
