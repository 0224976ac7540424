/*
 * Shared movement, health and death logic for a Rigidbody2D character steered through a horizontal
 * velocity field. While alive, each Update probes the groundChecks points, kills the character
 * below deadLineY, copies velocity into the body's x speed, picks the Idle or Move trigger and
 * refills jumpCount on the ground. The Hp setter clamps health, calls Death at zero and raises
 * OnUpdateHp.
 */
using UnityEngine;

//Base PlayerController
//Use to player & Enemy
[RequireComponent(typeof(Rigidbody2D))]
public abstract class BaseCharacterController : MonoBehaviour
{
    /// <summary>
    /// Static, so every character shares one kill height; dropping below it calls Death from
    /// Update.
    /// </summary>
    public static float deadLineY = -7;

    [Header("--- HP ---")]
    public int defaultMaxHp;
    [Header("--- Status ---")]
    public int defaultDamage;
    public float defaultSpeed;
    public int maxJumpCount;
    public float jumpSpeed;
    public int jumpCount;

    protected bool isGrounded;
    public float velocity;
    public int maxHp;
    public int hp;
    /// <summary>
    /// Clamps to 0..maxHp before notifying: with maxHp 100 and hp 30, Heal(90) stores 100, while a
    /// 50 damage hit stores 0 and calls Death.
    /// </summary>
    public int Hp {
        get {
            return hp;
        }
        protected set {
            hp = Mathf.Clamp(value, 0, maxHp);
            if (hp == 0) Death();
            if(OnUpdateHp != null)
                OnUpdateHp();
        }
    } 
    protected int speed;
    public int damage;

    public new Rigidbody2D rigidbody2D;
    protected Animator animator;
    protected HitEffector hitEffector;
    protected AudioManager audioManager;

    bool prevIsGrounded = false;
    public bool isDeath = false;

    public event System.Action OnUpdateHp;
    public event System.Action OnDeath;

    public Transform[] groundChecks;

    protected virtual void Awake() {
        rigidbody2D = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        hitEffector = GetComponentInChildren<HitEffector>();
    }

    protected virtual void Start() {
        audioManager = AudioManager.GetInstance();
    }

    protected virtual void Update()
    {
        if (isDeath) return;
        GroundCheck();
        if (transform.position.y < deadLineY) Death();
        // Only x is replaced, so gravity and jump speed keep acting on y.
        rigidbody2D.velocity = new Vector2(velocity, rigidbody2D.velocity.y);
        if (isGrounded) {
            if (velocity == 0) {
                // Triggers are set only when layer 0 is not already in that state, so they are not
                // re-fired every frame.
                if(!animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
                    animator.SetTrigger("Idle");

            } else {
                if (!animator.GetCurrentAnimatorStateInfo(0).IsName("Move"))
                    animator.SetTrigger("Move");
            }
            // With maxJumpCount 2, a jump from the ground leaves 1 and an air jump leaves 0;
            // further Jump calls then do nothing until landing.
            jumpCount = maxJumpCount;
        }
    }

    public void Heal(int degree) {
        Hp += degree;
    }

    protected virtual void Stop() {
        velocity = 0;
    }

    public virtual void Move(Vector2 direction) {
        if (isDeath) return;
        Facing(direction);

        // A zero x stops horizontal motion but keeps the current facing, since Facing ignores
        // zero.
        if (direction.x < 0) MoveLeft();
        else if (0 < direction.x) MoveRight();
        else velocity = 0;
    }

    protected virtual void MoveLeft() {
        FacingLeft();
        velocity = -defaultSpeed;

    }

    protected virtual void MoveRight() {
        FacingRight();
        velocity = defaultSpeed;
    }



    protected virtual void Facing(Vector2 direction) {
        if (direction.x < 0) FacingLeft();
        if (0 < direction.x) FacingRight();
    }

    protected virtual void FacingLeft() {
        transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    protected virtual void FacingRight() {
        transform.rotation = Quaternion.Euler(0, 180, 0);
    }

    public void Hited(int damage) {
        Damaged(damage);
        if (hp == 0) return;
        hitEffector.ActiveHit();
    }

    public virtual void Damaged(int damage) {
        if (isDeath) return;
        if (Hp == 0) return;
        Hp -= damage;
        if (Hp == 0) Death();
    }

    protected virtual void Death() {
        if (isDeath) return;
        rigidbody2D.velocity = Vector2.zero;
        isDeath = true;
        if(OnDeath != null)
            OnDeath();

        animator.SetTrigger("Death");
    }

    protected virtual void GroundCheck() {
        isGrounded = false;
        // isGrounded ends true if any probe point overlaps any collider tagged PlatForm; an empty
        // groundChecks array leaves it false.
        for (int i = 0; i < groundChecks.Length; i++) {
            var groundCheck = groundChecks[i];
            var contacts = Physics2D.OverlapPointAll(groundCheck.position);
            for (int j = 0; j < contacts.Length; j++) {
                if (contacts[j].CompareTag("PlatForm")) {
                    isGrounded = true;
                }
            }
        }
    }

    public virtual void Jump() {
        if (jumpCount <= 0 || isDeath) return;
        jumpCount -= 1;
        rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, jumpSpeed);
        // Lifts the body slightly so the probes are less likely to still touch the platform next
        // frame, where Update would refill jumpCount.
        transform.Translate(Vector3.up * 0.1f);
        isGrounded = false;
        animator.SetTrigger("Jump");
    }

    public Vector2 FacingDirection() {
        // Reads the quaternion's y component, which is 0 for the identity rotation set by
        // FacingLeft and nonzero after FacingRight's 180 degree turn.
        return transform.rotation.y == 0 ? Vector2.left : Vector2.right;
    }
}
