/*
 * Ranged enemy that, after a successful base attack, fires one bullet 1.5 seconds later at the
 * target's position at that time, unless it has died in the meantime.
 */
using UnityEngine;

public class ZomnicBlue : Enemy {
    public Shooter shooter;

    protected override bool Attack(BaseCharacterController target) {
        if (!base.Attack(target)) return false;
        
        System.Action action = () => {
            if (isDeath) return;
            Vector2 direction = target.transform.position - transform.position;
            shooter.Shoot(damage, direction, "Enemy Bullet");
            audioManager.PlaySFX(shootSound);
        };
        StartCoroutine(action.After(1.5f));

        return true;
    }
}
