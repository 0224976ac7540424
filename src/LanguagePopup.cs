/*
 * Builds one button per supported language from a template in Awake, then marks the stored
 * selection. Selecting stores the language through LanguageSetting and leaves only the chosen
 * button non-interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LanguagePopup : Popup
{
    [SerializeField]
    Button buttonTemplate;

    [SerializeField]
    Transform content;

    Dictionary<SystemLanguage, Button> buttons = new Dictionary<SystemLanguage, Button>();

    protected override void Awake()
    {
        base.Awake();

        List<Language> supporteds = LanguageSetting.supporteds;

        foreach (var language in supporteds)
        {
            Button button = Instantiate(buttonTemplate);
            button.transform.SetParent(content, false);

            Text text = button.GetComponentInChildren<Text>();
            text.text = language.name;
            Debug.Log(button);
            Debug.Log(language);
            Debug.Log(language.code);
            buttons.Add(language.code, button);

            button.onClick.AddListener(() =>
            {
                Select(language.code);
            });
        }

        // The template is hidden only after cloning, so the clones stay active.
        buttonTemplate.gameObject.SetActive(false);

        // Select looks buttons up by code, so a stored language with no supported button throws
        // KeyNotFoundException.
        Select(LanguageSetting.SelectedLanguage);
    }

    void Select(SystemLanguage code)
    {
        LanguageSetting.SelectedLanguage = code;

        foreach (Button button in buttons.Values)
        {
            button.interactable = true;
        }

        buttons[code].interactable = false;
    }
}
