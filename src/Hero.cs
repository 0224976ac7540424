/*
 * Abstract playable hero that scales its stats from a HeroInventory, binds its controls to a
 * GamePad and plays a sound when damaged. Concrete heroes supply the three skill actions and the
 * two Skill objects shown in the pad's UI. The subscriptions made in SetGamePad are removed again
 * in OnDestroy.
 */
using UnityEngine;

public abstract class Hero : HeroController
{
    public AudioClip[] deathSounds;
    public AudioClip[] damagedSounds;
    public static Hero instance;
    public HeroInventory inventory;
    protected GamePad gamePad;


    public override void SetInventory(HeroInventory inventory) {
        base.SetInventory(inventory);
        this.inventory = inventory;

        // Inventory values are percentages: defaultDamage 20 with a damage value of 150 gives 30,
        // and the cast truncates, so 15 at 150 gives 22.
        damage = (int) (defaultDamage * inventory.damage.value / 100);
        // maxHp is assigned first, so the Hp setter clamps against the new maximum rather than the
        // old one.
        Hp = maxHp = (int) (defaultMaxHp * inventory.hp.value / 100);
        ultimateCount = maxUltimateCount = (int) inventory.ultimate.value;
    }

    public void GetCoin(int coin) {
        inventory.Coin += coin;
    }

    public virtual void SetGamePad(GamePad gamePad) {
        this.gamePad = gamePad;
        gamePad.ultimateUI.SetHero(this);
        gamePad.ultimateUI.SetSkill(GetUltimateSkill());
        gamePad.normalSkillUI.SetSkill(GetNormalSkill());
        gamePad.OnPressLeft += MoveLeft;
        gamePad.OnPressRight += MoveRight;
        gamePad.OnPressJump += Jump;
        gamePad.OnStop += Stop;
        gamePad.OnPressSkillA += SkillA;
        gamePad.OnPressSkillB += SkillB;
        gamePad.OnPressSkillC += SkillC;
    }

    protected virtual void OnDestroy() {
        if (gamePad == null) return;
        gamePad.OnPressLeft -= MoveLeft;
        gamePad.OnPressRight -= MoveRight;
        gamePad.OnPressJump -= Jump;
        gamePad.OnStop -= Stop;
        gamePad.OnPressSkillA -= SkillA;
        gamePad.OnPressSkillB -= SkillB;
        gamePad.OnPressSkillC -= SkillC;
    }

    protected override void Death() {
        base.Death();
    }
    public override void Damaged(int damage) {
        base.Damaged(damage);
        // Plays after the base call, whether or not HeroController's guards let the damage
        // through.
        audioManager.PlaySFX(damagedSounds);
    }
    protected abstract void SkillA();
    protected abstract void SkillB();
    protected abstract void SkillC();
    protected abstract Skill GetUltimateSkill();
    protected abstract Skill GetNormalSkill();
}
