/*
 * Global language settings, loaded on first static access from a Resources asset named
 * LanguageSetting. The selected language lives in PlayerPrefs under "Language" and defaults to
 * English. Changing it raises OnUpdateSelectedLanguage so listeners can refresh their text.
 * Lookups find languages in the asset's list by code or alias, filter the list by isSupported, and
 * pick a font, falling back to defaultFont.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class LanguageSetting : ScriptableObject
{
    [SerializeField]
    public Font defaultFont;
    [SerializeField]
    private List<Language> languages;

    static public event Action OnUpdateSelectedLanguage;

    static private string path = "LanguageSetting";
    static private LanguageSetting instance_;

    static public Font Font
    {
        get
        {
            // GetLanguage uses Single, so this throws unless exactly one list entry has the
            // selected code.
            Language language = GetLanguage(SelectedLanguage);

            // 言語に設定されてるフォントがnullならdefaultFont
            if (language.font == null)
            {
                return instance.defaultFont;
            }

            return language.font;
        }
    }

    static public Font DefaultFont
    {
        get
        {
            return instance.defaultFont;
        }
        set
        {
            instance.defaultFont = value;
        }
    }

    static private Language GetLanguage(SystemLanguage systemLanguage)
    {
        return (
            from language in instance.languages
            where language.code == systemLanguage
            select language
        ).Single();
    }

    static public SystemLanguage SelectedLanguage
    {
        get
        {
            return (SystemLanguage)PlayerPrefs.GetInt("Language", (int)SystemLanguage.English);
        }
        set
        {
            // Setting the current value does nothing: no write is made and no event fires.
            if (SelectedLanguage == value)
            {
                return;
            }

            PlayerPrefs.SetInt("Language", (int)value);

            // Save only logs the new selection.
            Save();

            if (OnUpdateSelectedLanguage != null)
            {
                OnUpdateSelectedLanguage();
            }
        }
    }

    /// <summary>
    /// Picks the device language if it is among the supported ones, otherwise English; the setter
    /// fires the event only when the value really changes.
    /// </summary>
    static public void UseDeviceLanguage()
    {
        foreach (var language in supporteds)
        {
            if (language.code == Application.systemLanguage)
            {
                SelectedLanguage = Application.systemLanguage;
                return;
            }
        }

        SelectedLanguage = SystemLanguage.English;
    }

    static private LanguageSetting instance
    {
        get
        {
            // If Resources.Load finds nothing, instance_ stays null, so Load runs again on each
            // access and callers get null.
            if (instance_ == null)
            {
                Load();
            }

            return instance_;
        }
    }
    static public Language GetLanguageAsAlias(string alias)
    {
        foreach (Language language in instance.languages)
        {
            if (language.alias == alias)
            {
                return language;
            }
        }

        throw new Exception("Not Found Language");
    }

    /// <summary>
    /// Unlike UseDeviceLanguage, this ignores isSupported and throws when the device language has
    /// no entry.
    /// </summary>
    static public Language DefaultLanguage
    {
        get
        {
            foreach (Language language in instance.languages)
            {
                if (language.code == Application.systemLanguage)
                {
                    return language;
                }
            }

            throw new Exception("Not Found Language");
        }
    }

    static public List<Language> supporteds
    {
        get
        {
            List<Language> languages = instance.languages;
            // Builds a new filtered list on each access, in the asset's order.
            return languages.Where(language => language.isSupported).ToList();
        }
    }

    static public List<Language> unsupporteds
    {
        get
        {
            List<Language> languages = instance.languages;
            return languages.Where(language => !language.isSupported).ToList();
        }
    }

    static private void Load()
    {
        instance_ = Resources.Load<LanguageSetting>(path);
    }

    static private void CreateNewLanguageSetting()
    {
        Debug.Log("Create New LanguageSetting");
        Debug.Log(instance_);
    }

    static public void Save()
    {
        Debug.Log("Selected Langauge is " + SelectedLanguage);
    }

    /// <summary>
    /// Fills languages with one unsupported entry for each SystemLanguage value, each alias set to
    /// the enum name.
    /// </summary>
    void Initialize()
    {
        languages = new List<Language>();

        foreach (SystemLanguage systemLanguage in Enum.GetValues(typeof(SystemLanguage)))
        {
            Language language = new Language(systemLanguage);

            languages.Add(language);
        }
    }
}
