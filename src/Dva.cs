/*
 * Hero that fights on foot with a light gun and can call a mech that multiplies her max HP. Losing
 * the mech's HP returns her to pilot form instead of dying. SkillB enters mech mode by parenting
 * the mech, swapping renderer and animator, and scaling maxHp by mech.hp. Death in mech mode
 * reverses this, detonates the mech and bounces her upward with immunity. While the booster is in
 * use, walking input is ignored, jumps steer the booster vertically, and boosterTmpSpeed remembers
 * the held direction so ReMove can resume walking afterwards.
 */
using UnityEngine;

public class Dva : Hero {
    [SerializeField]
    private Skill_LightGun attack;
    [SerializeField]
    private Skill_CallMech mech;
    [SerializeField]
    private Skill_Boosters booster;

    [SerializeField]
    private Animator hanaAnimator;
    [SerializeField]
    private Animator mechAnimator;
    public  SpriteRenderer mechRenderer;

    /// <summary>
    /// True from a successful SkillB until the next Death; selects SkillA's branch, allows SkillC
    /// and takes the mech death path.
    /// </summary>
    private bool    isMechMode;

    /// <summary>
    /// Max HP read once in Start; SkillB scales it and the mech death restores it.
    /// </summary>
    private int     originMaxHp;

    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// Set to -1, 0 or 1 by the latest left, right or stop press; read by ReMove.
    /// </summary>
    public float boosterTmpSpeed;


    protected override void Awake() {
        base.Awake();

        attack.SetOwner(this);
        mechRenderer.enabled    = false;
        spriteRenderer          = GetComponent<SpriteRenderer>();

        mech.SetOwner(this);
        Debug.Log("Boosters Set Owner");
        booster.SetOwner(this);
    }

    public override void SetGamePad(GamePad gamePad) {
        base.SetGamePad(gamePad);

        gamePad.OnStop      += Stop;
        // OnStop runs two handlers: Stop, which does nothing during a boost, and BoosterStop,
        // which always clears the remembered direction.
        gamePad.OnStop      += BoosterStop;
        gamePad.OnPressLeft += BoosterLeft;
        gamePad.OnPressRight+= BoosterRight;
        gamePad.OnPressUpJump+= JumpDown;
    }

    private void BoosterRight() {
        boosterTmpSpeed = 1;
    }

    private void BoosterLeft() {
        boosterTmpSpeed = -1;
    }

    private void BoosterStop() {
        boosterTmpSpeed = 0;
    }

    protected override void Start() {
        base.Start();

        // Read once here, before any mech mode can change maxHp.
        originMaxHp = maxHp;

        Debug.Log("OriginHp is.. " + (originMaxHp));
    }

    protected override void Death() {
        if (isMechMode) {
            // 메카를 둔다.
            mech.transform.parent   = null;
            
            // 다시 기본 모드로 돌아온다.
            animator.SetTrigger("Death");
            spriteRenderer.enabled  = true;
            animator                = hanaAnimator;

            // 메카가 폭발한다.
            mech.Bomb();

            // 최대 hp도 원래 것으로 되돌린다.
            maxHp = originMaxHp;
            // Hp refills to the restored maximum; for example, originMaxHp 100 gives Hp 100.
            Hp      = maxHp;
            Debug.Log(hp);
            // 리스폰
            rigidbody2D.velocity = new Vector3(rigidbody2D.velocity.x, jumpSpeed * 2);
            // Follows an upward kick of twice jumpSpeed that keeps the horizontal velocity.
            Immune(5);

            isMechMode = false;
        } else {
            base.Death();
        }
    }

    protected override Skill GetNormalSkill() {
        return booster;
    }
    protected override Skill GetUltimateSkill() {
        return mech;
    }

    protected override void SkillA() {
        if (!isMechMode) {
            // 일반 형태
            SkillParameter param = new SkillParameter();
            param.layer = "Hero Bullet";
            // A rotation y component of zero shoots left; any other value shoots right.
            param.direction = (transform.rotation.y == 0) ? Vector2.left : Vector2.right;
            attack.Active(param);
        } else {
            // 메카 형태

            if (booster.isUsing) return;

            mech.Attack();
        }
    }
    
    [ContextMenu("CallMech")]
    protected override void SkillB() {
        // Needs at least one ultimate charge and not already being in mech mode.
        if (ultimateCount == 0 || isMechMode) return;

        mechRenderer.enabled = true;
        mech.Active(default(SkillParameter));
        ultimateCount--;

        mech.transform.parent         = transform;
        mech.transform.localPosition  = Vector3.zero;
        mech.transform.localRotation  = Quaternion.identity;

        isMechMode                  = true;
        Debug.Log("Ultimate! " + isMechMode);
        spriteRenderer.enabled        = false;
        animator                    = mechAnimator;

        // For example, originMaxHp 100 and mech.hp 2.5 give maxHp 250, and Hp refills to it.
        maxHp                       = (int) (originMaxHp * mech.hp);
        Hp                          = maxHp;    
        
        mech.Active(default(SkillParameter));
    }

    protected override void SkillC() {
        if (!isMechMode) return;

        // The booster only works in mech mode.
        booster.Active(default(SkillParameter));
    }

    public override void Move(Vector2 direction) {
        // During a boost, horizontal motion comes from the booster's velocity, so Move, MoveLeft,
        // MoveRight and Stop all return early.
        if (booster.isUsing) return;
        base.Move(direction);
    }
    public override void Jump() {
        // isUp stays set until JumpDown calls MoveDown.
        if (booster.isUsing) {
            booster.MoveUp();
            return;
        }

        base.Jump();
    }

    /// <summary>
    /// Called when a boost ends, to resume walking in the held direction; with 0 it does nothing.
    /// </summary>
    public void ReMove()
    {
        if(boosterTmpSpeed == -1)
        {
            MoveLeft();
        }
        if(boosterTmpSpeed == 1)
        {
            MoveRight();
        }
    }

    /// <summary>
    /// Bound to OnPressUpJump; sends the booster down during a boost and does nothing otherwise.
    /// </summary>
    private void JumpDown() {
        if (booster.isUsing) {
            booster.MoveDown();
        }
    }

    protected override void MoveLeft() {
        if (booster.isUsing) return;
        base.MoveLeft();
    }

    protected override void MoveRight() {
        if (booster.isUsing) return;
        base.MoveRight();
    }

    protected override void Stop() {
        if (booster.isUsing) return;
        base.Stop();
    }
}
