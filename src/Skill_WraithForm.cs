/*
 * Makes a Reaper immune for `during` and hides its body, leg and arm renderers while showing this
 * skill's own sprite and an after-image. A reset action scheduled with After(during) restores the
 * renderers and hides the sprite.
 */
using UnityEngine;

public class Skill_WraithForm : Skill {
	public float during;
	public AfterImage afterImage;
	public SpriteRenderer spriteRenderer;

	protected override void Awake() {

		base.Awake();
	}

	protected override void Active_(SkillParameter parameter) {
		Reaper reaper = parameter.bcc as Reaper;

		reaper.Immune(during);
		reaper.bodySpriteRenderer.enabled = false;
		reaper.legSpriteRenderer.enabled = false;
		for(int i = 0; i < reaper.armSpriteRenderers.Length; i++)
			reaper.armSpriteRenderers[i].enabled = false;

		afterImage.Play(during - 1);
		spriteRenderer.enabled = true;

		// The reset mirrors the hiding steps above, so renderers hidden there are enabled again
		// here.
		System.Action reset = () =>  {
			reaper.bodySpriteRenderer.enabled = true;
			reaper.legSpriteRenderer.enabled = true;
			for (int i = 0; i < reaper.armSpriteRenderers.Length; i++)
				reaper.armSpriteRenderers[i].enabled = true;
			spriteRenderer.enabled = false;
		};
		StartCoroutine(reset.After(during));
	}
}
