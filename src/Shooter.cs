/*
 * Object pool that fires Projectile instances. Each Shoot takes a pooled object, sets its damage
 * and layer, gives it velocity and rotation along the direction, and schedules it to deactivate
 * after covering its distance. Close blocks firing until Open is called, and a closed shooter
 * returns null.
 */
using UnityEngine;

public class Shooter : ObjectPool {
    public float speed;
    Animator animator;
    private bool isOpened = true;
    protected override void Awake() {
        base.Awake();

        animator = GetComponent<Animator>();
    }

    public Projectile Shoot(int damage,
        Vector2 direction, 
        string layer,
        bool hasAngle = false,
        IAttack attack = null) {

        if (!isOpened) {
            return null;
        }

        var projectile = GetPooledObject().GetComponent<Projectile>();
        projectile.damage = damage;
        projectile.layer = layer;

        var rigidbody = projectile.GetComponent<Rigidbody2D>();

        // Without hasAngle the shot is flattened to horizontal: (0.6, 0.8) becomes (0.6, 0).
        if (!hasAngle) {
            direction = new Vector2(direction.x, 0);
        }

        // Normalizing makes the speed independent of the direction's length. A zero vector gives
        // zero velocity.
        rigidbody.velocity = direction.normalized * speed;

        var angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        projectile.transform.position = transform.position;
        // Adds 180 degrees, so a rightward shot at angle 0 gets a z rotation of 180.
        projectile.transform.localRotation = Quaternion.Euler(0, 0, angle + 180.0f);

        if (animator != null) {
            animator.SetTrigger("Shoot");
        }

        // Lifetime is distance divided by speed: a distance of 10 at speed 20 lasts 0.5 s.
        projectile.SetLife(projectile.distance / speed);

        return projectile;
    }

    public void Open() {
        isOpened = true;
    }

    public void Close() {
        isOpened = false;
    }

}
