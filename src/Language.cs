/*
 * A serializable record for one system language, holding a display name, alias, font and support
 * flag; it converts implicitly to its alias string.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Language
{
    [SerializeField]
    public string name;
    [SerializeField]
    public string alias;

    [SerializeField]
    public SystemLanguage code;

    [SerializeField]
    public bool isSupported;

    [SerializeField]
    public Font font;

    public static implicit operator string(Language language)
    {
        return language.alias;
    }

    public Language(SystemLanguage code)
    {
        this.code = code;
        this.name = string.Empty;
        // The alias defaults to the enum name, e.g. SystemLanguage.Japanese gives "Japanese".
        this.alias = Enum.GetName(typeof(SystemLanguage), code);
        this.font = null;
        this.isSupported = false;
    }
}
