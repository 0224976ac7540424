/*
 * Hero table keyed by name, holding each hero's prefab, base damage and hp, icons and a
 * default-hero flag. Update copies each entry's base hp and damage onto its prefab, and HeroNames
 * exposes the names.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class HeroDBData
{
    [SerializeField]
    public Hero prefab;
    [SerializeField]
    public int defaultDamage;
    [SerializeField]
    public int defaultHp;
    [SerializeField]
    public Sprite icon;
    [SerializeField]
    public bool isDefaultHero;

    [SerializeField]
    public Sprite ultimateIcon;
    [SerializeField]
    public Sprite normalSkillIcon;

}

[System.Serializable]
public class HeroDBDictionary : SerializableDictionary<string, HeroDBData>
{

}

public class HeroDB : DB<HeroDB, string, HeroDBData>
{
    [SerializeField]
    private HeroDBDictionary dictionary;

    protected override void Update()
    {
        Debug.Log("Update...");
        foreach(var key in dictionary.Keys)
        {
            var data = dictionary[key];
            data.prefab.defaultMaxHp = data.defaultHp;
            data.prefab.defaultDamage = data.defaultDamage;
        }
    }

    protected override SerializableDictionary<string, HeroDBData> GetDictionary()
    {
        return dictionary;
    }

    /// <summary>
    /// Names come in the dictionary's key order.
    /// </summary>
    public static List<string> HeroNames
    {
        get
        {
            return instance.dictionary.Keys;
        }
    }
}
