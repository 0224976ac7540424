/*
 * Throws three shurikens in a burst, playing a sound with each throw and reusing the parameter's
 * direction and layer.
 */
using UnityEngine;
using System.Collections;

public class Skill_Shuriken : Skill {

    [SerializeField]
    AudioClip sound;
    [SerializeField]
    Shooter shooter;
    [SerializeField]
    float gap;

    protected override void Active_(SkillParameter parameter) {
        StartCoroutine(Ssshoot(parameter));
    }

    IEnumerator Ssshoot(SkillParameter parameter) {
        var direction = parameter.direction;
        var layer = parameter.layer;
        for (int i = 0; i < 3; i++) {
            AudioManager.GetInstance().PlaySFX(sound);
            shooter.Shoot(Damage, direction, layer);
            // Waits after every throw, so throws happen at 0, gap and 2 × gap seconds. With gap
            // 0.1 that is 0, 0.1 and 0.2 s.
            yield return new WaitForSeconds(gap);
        }
    }
}
