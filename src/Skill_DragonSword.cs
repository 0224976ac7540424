/*
 * Activation spends one ultimateCount and raises isActived for `during` seconds, setting the body
 * animator's flag. Hack swings on its own cooldown, opening the circle trigger for 0.15 seconds.
 * While active, that trigger damages enemies and reflects enemy bullets back as hero bullets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Skill_DragonSword : Skill {
	[SerializeField] private AudioClip hackSound;
	[SerializeField] private AudioClip generateSound;
	[SerializeField] private AfterImage afterImage;
	[SerializeField] Animator deflectAnimator;
	[SerializeField] Animator generateEffectAnimator;
	[SerializeField] float deflectSpeed;
	[SerializeField] Vector2 afterImageAngle;
	public float during;
	public float hackCooltime;
	public float hackAfterImageDuring;
	public bool isActived;
	CircleCollider2D collider;
	float atHack;
	protected override void Awake() {
		base.Awake();
		collider = GetComponent<CircleCollider2D>();
	}

	protected override void Active_(SkillParameter parameter) {
		Genji genji = parameter.bcc as Genji;
		genji.ultimateCount--;
		StartCoroutine(Coroutine(genji));
	}

	public void Hack() {
		float t = Time.time;
		// Time-based cooldown: with a hackCooltime of 0.5 and a last hack at 10.0, calls before
		// 10.5 do nothing.
		if (t < atHack + hackCooltime) return;
		atHack = t;
		AudioManager.GetInstance().PlaySFX(hackSound);
		StartCoroutine(HackCoroutine());
	}

	IEnumerator HackCoroutine() {
		afterImage.transform.rotation = RandomAngle(afterImageAngle);
		afterImage.Play(hackAfterImageDuring);
		// The collider is only enabled for the swing window, so contacts outside it never reach
		// OnTriggerEnter2D.
		collider.enabled = true;
		yield return new WaitForSeconds(0.15f);
		collider.enabled = false;

	}

	private void OnTriggerEnter2D(Collider2D collider) {
		// Contacts count only while the ultimate is active, even if Hack opened the collider.
		if (!isActived) return;
		if(collider.tag == "Enemy") {
			Enemy enemy = collider.GetComponent<Enemy>();
			enemy.Hited(Damage);
		}

		if(LayerMask.NameToLayer("Enemy Bullet") == collider.gameObject.layer) {
			deflectAnimator.SetTrigger("Deflect");
			Projectile projectile = collider.GetComponent<Projectile>();
			// The bullet is retagged, given this skill's damage and moved to the hero bullet
			// layer, and its velocity is reversed at 1.5x, so (4, 0) becomes (-6, 0).
			projectile.tag = "Untagged";
			projectile.damage = Damage;
			projectile.layer = "Hero Bullet";
			projectile.rigidbody2D.velocity = -projectile.rigidbody2D.velocity * 1.5f;
		}
	}

	IEnumerator Coroutine(Genji genji) {
		isActived = true;
		generateEffectAnimator.SetTrigger("Play");
		genji.bodyAnimator.SetBool("useDragonSword", true);
		AudioManager.GetInstance().PlaySFX(generateSound);
		// isActived and the animator flag are cleared only after this wait, which bounds the
		// window in which hits and deflections apply.
		yield return new WaitForSeconds(during);
		isActived = false;
		genji.bodyAnimator.SetBool("useDragonSword", false);
	}

	Quaternion RandomAngle(Vector2 range) {
		// Picks an independent random offset in plus or minus range on each axis.
		float x = Random.Range(-range.x, range.x);
		float y = Random.Range(-range.y, range.y);
		return Quaternion.Euler(x, transform.rotation.y * 180f + y, 0);
	}
}
