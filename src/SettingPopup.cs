/*
 * Settings popup that shows the current player's id through a translated text parameter, refreshed
 * each time the popup floats. It switches language by looking up the dropdown index in
 * LanguageSetting.supporteds.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingPopup : Popup {
    public TransText idText;
    public Popup languagePopup;

    protected override void Awake() {
        base.Awake();

        // The lambda reads Player.GetInstance() on every text update, so the shown id matches the
        // instance at refresh time.
        idText.SetParam("value", () => {
            return Player.GetInstance().id;
        });
    }

    public override void Float() {
        base.Float();

        idText.UpdateText();
    }

    public void OnChangeLanguageDropdown(int index) {
        Debug.Log("OnChange.. " + index);
        var language = LanguageSetting.supporteds[index];
        LanguageSetting.SelectedLanguage = language.code;
    }

    public void FloatLanguagePopup() {
        languagePopup.Float(true);
    }
}
