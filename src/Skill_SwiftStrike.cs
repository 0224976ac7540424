/*
 * Dash attack. Activation builds an offset from `distance` in the sign of the horizontal direction
 * plus the raw vertical component. For 0.2 seconds it then moves the Genji by that offset, grants
 * immunity, shows an after-image and enables a box trigger that damages each Enemy it touches.
 */
using System.Collections;
using UnityEngine;
public class Skill_SwiftStrike : Skill {
	[SerializeField] private AudioClip sound;
	[SerializeField] private SpriteRenderer afterImage;
	[SerializeField] private float distance;
	[SerializeField] private float immuneSpan;
	[SerializeField] private BoxCollider2D boxCollider2D;
	public Sprite swiftBodySprite;
	protected override void Active_(SkillParameter parameter) {
		 Genji genji = parameter.bcc as Genji;
		// Only the sign of x is used, so a direction.x of -3 moves exactly distance to the left,
		// while y is copied unscaled.
		Vector3 dir = new Vector3(Mathf.Sign(parameter.direction.x) * distance, parameter.direction.y);
		genji.jumpCount++;
		AudioManager.GetInstance().PlaySFX(sound, 1);
		StartCoroutine(Swift(genji, dir));
	}
	IEnumerator Swift(Genji genji, Vector3 dir) {
		// Velocity is zeroed first so existing motion does not carry on through the MovePosition
		// step.
		genji.rigidbody2D.velocity = Vector2.zero;
		genji.Immune(immuneSpan);
		boxCollider2D.enabled = true;
		afterImage.gameObject.SetActive(true);
		genji.bodyAnimator.SetTrigger("Swift");
		genji.rigidbody2D.MovePosition(genji.transform.position + dir);
		yield return new WaitForSeconds(0.2f);
		// Closing the trigger here limits damage to contacts made during the 0.2 second dash.
		boxCollider2D.enabled = false;
		afterImage.gameObject.SetActive(false);
		genji.bodyAnimator.SetTrigger("Swift End");
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag != "Enemy") return;
		Enemy enemy = collision.GetComponent<Enemy>();
		enemy.Hited(Damage);
	}
}
