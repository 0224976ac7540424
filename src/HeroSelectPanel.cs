/*
 * Hero picker that shows the icon of the HeroDB entry at the panel's current index and enables the
 * arrow buttons from the base panel's canLeft and canRight.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroSelectPanel : IndexablePanel {


    [HideInInspector] public string selectedHeroName;

    public Image heroIcon;
    public Button leftButton;
    public Button rightButton;

    protected void Awake() {
        // Runs once for the starting index before subscribing, so the panel is filled in before
        // any index change.
        UpdateHero();
        UpdateButtonVisibles();
        OnUpdateIndex += UpdateButtonVisibles;
        OnUpdateIndex += UpdateHero;
    }

    void UpdateHero() {
        selectedHeroName = DB<HeroDB, string, HeroDBData>.Dictionary[index].Key;
        HeroDBData heroDBData = DB<HeroDB, string, HeroDBData>.Dictionary[index].Value;
        heroIcon.sprite = heroDBData.icon;
    }

    void UpdateButtonVisibles() {
        leftButton.interactable = canLeft;
        rightButton.interactable = canRight;
    }

    protected override int GetMaxIndex() {
        return DB<HeroDB, string, HeroDBData>.Dictionary.Count;
    }
}
