/*
 * An Enemy whose attack, once the base check passes, fires a shot through its child Shooter on the
 * enemy bullet layer and plays the shoot sound at half volume.
 */
using UnityEngine;

public class TrainingBot : Enemy {
	Shooter shooter;
	protected override void Awake() {
		base.Awake();
		shooter = GetComponentInChildren<Shooter>();
	}

	protected override bool Attack(BaseCharacterController target) {
		if (!base.Attack(target)) return false;
		shooter.Shoot(damage, FacingDirection(), "Enemy Bullet");
		audioManager.PlaySFX(shootSound, 0.5f);
		return true;
	}
}
