/*
 * Each frame, sets the slider to target.Hp / maxHp and blends the fill from minHpColor to
 * maxHpColor by that ratio, so Hp 30 of 120 gives 0.25.
 */
using UnityEngine;
using UnityEngine.UI;
public class HpBar : MonoBehaviour
{
    public BaseCharacterController target;

    public Image img_fill;
    public Slider sl_hp;

    public Color maxHpColor;
    public Color minHpColor;

    void Awake() {
        sl_hp.maxValue = 1;
    }

    void Update()
    {
        float ratio = (float)target.Hp / target.maxHp;
        Color color = Color.Lerp(minHpColor, maxHpColor, ratio);
        img_fill.color = color;
        sl_hp.value = ratio;
    }
}
