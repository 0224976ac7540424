/*
 * A UI Text whose content comes from a TransString, translated into LanguageSetting's selected
 * language and redrawn on each language change. Outside play mode it shows the raw stored form
 * without filling in parameters. It always takes its font from LanguageSetting.Font.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class TransText : Text
{
    [SerializeField]
    public bool useTextArea;

    [SerializeField, HideInInspector]
    private TransString transString_;
    public TransString transString
    {
        get
        {
            // Created on first access so the indexer and SetParam work even when no serialized
            // value exists.
            transString_ = transString_ ?? new TransString();
            return transString_;
        }
    }

    public string this[SystemLanguage language]
    {
        get
        {
            return transString[language];
        }
        set
        {
            transString[language] = value;
        }
    }

    public void SetParam(string key, Func<object> getter)
    {
        transString.SetParam(key, getter);
    }

    /// <summary>
    /// Translates once here and again on every later language change, until OnDestroy.
    /// </summary>
    protected override void Awake()
    {
        UpdateText();
        LanguageSetting.OnUpdateSelectedLanguage += UpdateText;
    }

    protected override void OnDestroy()
    {
        LanguageSetting.OnUpdateSelectedLanguage -= UpdateText;
        base.OnDestroy();
    }

    public void UpdateText()
    {
        if (Application.isPlaying)
        {
            // At play time placeholders are filled in, so each one needs a getter set through
            // SetParam before this call.
            text = transString.Translate();
        }
        else
        {
            text = transString[LanguageSetting.SelectedLanguage];
        }

        font = LanguageSetting.Font;
    }
}
