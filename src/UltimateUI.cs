/*
 * Skill UI that mirrors the hero's ultimate charges on a slider. It refreshes both every frame and
 * on each cooldown update from the base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class UltimateUI : SkillUI {
    private Hero         hero;
    public Slider        sl_ultiCount;
    
    private Image[]      images;
 
    private void Awake() {
        images = GetComponentsInChildren<Image>();
    }


    public void SetHero(Hero hero) {
        this.hero = hero;
    }

    protected override void UpdateCoolTime() {
        base.UpdateCoolTime();
        
        UpdateUltimateCount();
    }

    private void Update() {
        UpdateUltimateCount();
    }

    private void UpdateUltimateCount() {
        // Nothing is shown until SetHero supplies a hero.
        if (hero == null) return;

        sl_ultiCount.value      = hero.ultimateCount;
        sl_ultiCount.maxValue   = hero.maxUltimateCount;
        // With zero max charges the slider max becomes 1, so 0 of 0 shows as an empty bar.
        if (hero.maxUltimateCount == 0) {
            sl_ultiCount.maxValue = 1;
        }
    }

    private void EnableImages(bool flag) {
        for(int i = 0; i < images.Length; i++) {
            images[i].enabled = flag;
        }
    }
}
