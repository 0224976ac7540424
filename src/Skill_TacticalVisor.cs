/*
 * The first Enemy reported by the child Sight becomes the target. Activation runs the visor for
 * `duration` seconds, checking at the end of each frame to place the visor on a live target, hide
 * it when there is none, or drop a dead one. Hit damages the current target.
 */
using System.Collections;
using UnityEngine;

public class Skill_TacticalVisor : Skill {
	public GameObject prefab_hitAnimatior;
	public Animator animator;
	public Chaser aniChaser;
	public Chaser visor;
	public float duration;
	[HideInInspector] public bool isOn;
	Sight sight;
	public Enemy target;
	protected override void Awake() {
		base.Awake();
		sight = GetComponentInChildren<Sight>();
		sight.OnDetect += Detect;
		// aniChaser follows the main camera for the component's lifetime.
		aniChaser.SetTarget(Camera.main.transform);
	}

	public void Hit() {
		Hit(target, Damage);
	}

	void Detect(Collider2D collider) {
		if (collider.tag != "Enemy") return;
		// An existing target is kept, so later detections are ignored until the target is cleared.
		if (target != null) return;
		Enemy enemy = collider.GetComponent<Enemy>();
		enemy.OnDeath += () => enemy = null;
		target = enemy;
	}

	protected override void Active_(SkillParameter parameter) {
		StartCoroutine(StartVisor());
	}

	IEnumerator StartVisor() {
		float atStart = Time.time;
		isOn = true;
		animator.SetTrigger("On");
		while (Time.time < atStart + duration) {
			yield return new WaitForEndOfFrame();
			if (target == null) {
				visor.gameObject.SetActive(false);
			}
			else if (target.Hp == 0 || target.isDeath) {
				// Clearing the target lets the next Sight detection pick a new one while the visor
				// is still running.
				target = null;
			}
			else {
				visor.gameObject.SetActive(true);
				visor.SetTarget(target.transform);
			}
		}
		visor.gameObject.SetActive(false);
		isOn = false;
		animator.SetTrigger("Off");
	}
}
