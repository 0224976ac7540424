/*
 * Serializable per-language text, stored as two parallel lists, plus runtime getters for
 * parameters. Reading a missing language through the indexer adds an empty entry for it. Translate
 * replaces each {name} placeholder with the string from the getter that SetParam registered under
 * that name.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

[System.Serializable]
public class TransString
{
    [SerializeField]
    private List<SystemLanguage> formKeys;
    [SerializeField]
    private List<string> formValues;

    /// <summary>
    /// This is not serialized, so parameters must be registered again at runtime.
    /// </summary>
    private Dictionary<string, Func<object>> paramGetters;

    public TransString()
    {
        this.formKeys = new List<SystemLanguage>();
        this.formValues = new List<string>();
        this.paramGetters = new Dictionary<string, Func<object>>();
    }

    public string this[SystemLanguage language]
    {
        get
        {
            for (int i = 0; i < formKeys.Count; i++)
            {
                if (formKeys[i] == language)
                {
                    return formValues[i];
                }
            }

            // The getter changes the lists, so even a read grows them, keeping formKeys and
            // formValues the same length.
            formKeys.Add(language);
            formValues.Add(string.Empty);
            return formValues[formKeys.Count - 1];
        }
        set
        {
            for (int i = 0; i < formKeys.Count; i++)
            {
                if (formKeys[i] == language)
                {
                    formValues[i] = value;
                    return;
                }
            }

            formKeys.Add(language);
            formValues.Add(value);
        }
    }

    public void SetParam(string key, Func<object> valueGetter)
    {
        paramGetters[key] = valueGetter;
    }

    public string Translate()
    {
        return Translate(LanguageSetting.SelectedLanguage);
    }

    public string Translate(SystemLanguage language)
    {
        string str = this[language];

        var regex = new Regex(@"{(?<param>[\w\s]+)}");
        MatchCollection matches = regex.Matches(str);

        foreach (Match match in matches)
        {
            var groups = match.Groups;
            string param = groups["param"].Value;
            // Throws KeyNotFoundException when a placeholder has no getter, e.g. "{score}" without
            // SetParam("score", ...).
            string value = paramGetters[param]().ToString();

            // Replaces every occurrence of the placeholder text, so a repeated placeholder is
            // filled on its first match.
            str = Regex.Replace(str, match.Value, value);
        }

        return str;
    }
}
