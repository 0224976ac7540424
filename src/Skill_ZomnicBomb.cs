/*
 * Delayed burst. Activation moves the object to the given layer, waits 1.2 seconds, deals 10000
 * damage to the parameter's bcc, then plays each hit effector's explosion in turn, bombInterval
 * apart. The circle trigger stays open over that span and damages the first Hero that enters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[RequireComponent(typeof(CircleCollider2D))]
public class Skill_ZomnicBomb : Skill {
	public float bombInterval;
	public HitEffector[] hitEffecors;
	CircleCollider2D range;
	/// <summary>
	/// Write-only: assigning a name moves this GameObject to that layer, which decides what its
	/// trigger meets.
	/// </summary>
	[HideInInspector]
	public string layer
	{
		set
		{
			gameObject.layer = LayerMask.NameToLayer(value);
		}
	}
	bool isHit;
	private void OnTriggerEnter2D(Collider2D collider)
	{
		// Disabling the range together with isHit ensures a single Hero hit per activation window.
		if (isHit) return;
		if (collider.tag != "Hero") return;
		Hero hero = collider.GetComponent<Hero>();
		range.enabled = false;
		hero.Hited(Damage);
		isHit = true;
	}

	protected override void Awake() {
		base.Awake();
		range = GetComponent<CircleCollider2D>();
		range.enabled = false;
	}

	protected override void Active_(SkillParameter parameter) {
		layer = parameter.layer;
		StartCoroutine(Bomb(parameter));
	}

	IEnumerator Bomb(SkillParameter param) {
		yield return new WaitForSeconds(1.2f);
		// The trigger opens only for the explosion sequence; Awake keeps it closed until then.
		range.enabled = true;
		param.bcc.Damaged(10000);
		for(int i = 0; i < hitEffecors.Length; i++) {
			HitEffector effector = hitEffecors[i];
			effector.ActiveExplosion();
			yield return new WaitForSeconds(bombInterval);
		}
		range.enabled = false;
	}
}
