/*
 * Shows a Skill's cooldown state. While the component is enabled, a coroutine polls every 0.1
 * seconds, filling the image by the recharged fraction and taking the button's interactable state
 * from the skill's canActive.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SkillUI : MonoBehaviour {
	public Selectable btn_active;
	public Image img_cooltimeSpan;
	protected Skill skill;

	public void SetSkill(Skill skill) {
		this.skill = skill;
	}

	private void OnEnable()
	{
		// Unity stops a component's coroutines when its object is deactivated, so each enable
		// starts a new polling loop.
		StartCoroutine(CoolTimeUpdater());
	}

	IEnumerator CoolTimeUpdater() {
		float cycle = 0.1f;
		while (true) {
			UpdateCoolTime();
			yield return new WaitForSeconds(cycle);
		}
	}

	protected virtual void UpdateCoolTime() {
		if (skill == null || btn_active == null) return;

		float max = skill.coolTime;
		float cur = skill.coolTimeSpan;
		// For example, a coolTime of 10 and a coolTimeSpan of 4 give a fill of 0.6.
		img_cooltimeSpan.fillAmount = (max - cur) / max;
		btn_active.interactable = skill.canActive;
	}
}
