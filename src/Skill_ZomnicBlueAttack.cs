/*
 * Fires the shooter with the inspector damage, using the parameter's direction and layer.
 */
using UnityEngine;
public class Skill_ZomnicBlueAttack : Skill {
	public Shooter shooter;
	public int damage;
	protected override void Active_(SkillParameter parameter) {
		shooter.Shoot(damage, parameter.direction, parameter.layer);
	}
}
