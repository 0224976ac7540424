using UnityEngine;

/// <summary>
/// Fires pooled projectiles. Close blocks shooting until Open is called.
/// </summary>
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

        // Returns null while closed, so callers must check the result.
        if (!isOpened) {
            return null;
        }

        var prjctl = GetPooledObject().GetComponent<Projectile>();
        prjctl.damage = damage;
        prjctl.layer = layer;

        var rgdbd = prjctl.GetComponent<Rigidbody2D>();

        if (!hasAngle) {
            // Without hasAngle, shots stay horizontal. A direction of (1,1) becomes (1,0).
            direction = new Vector2(direction.x, 0);
        }

        rgdbd.velocity = direction.normalized * speed;

        var rotat = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        // The 180° offset suggests projectile sprites face left at zero rotation.
        var rotat2 = rotat + 180.0f;

        prjctl.transform.position = transform.position;
        prjctl.transform.localRotation = Quaternion.Euler(0, 0, rotat2);

        if (animator != null) {
            animator.SetTrigger("Shoot");
        }

        // With distance 10 and speed 20, the projectile lives for 0.5 s.
        prjctl.SetLife(prjctl.distance / speed);

        return prjctl;
    }

    public void Open() {
        isOpened = true;
    }

    public void Close() {
        isOpened = false;
    }

}
