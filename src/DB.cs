/*
 * Generic base for ScriptableObject tables keyed by TKey: the static Dictionary and GetKeys reach
 * the singleton instance's table through the subclass's GetDictionary. ParseInts turns
 * comma-separated text into ints, e.g. "1, 2,3" gives [1, 2, 3]; int.Parse throws on an empty or
 * non-numeric piece.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

[System.Serializable]
public abstract class DB<TSelf, TKey, TValue> : SingletonScriptableObject<TSelf> where TSelf : ScriptableObject
{
    protected abstract SerializableDictionary<TKey, TValue> GetDictionary();

    static public SerializableDictionary<TKey, TValue> Dictionary
    {
        get
        {
            return Instance.GetDictionary();
        }
    }

    static DB<TSelf, TKey, TValue> Instance
    {
        get
        {
            return instance as DB<TSelf, TKey, TValue>;
        }
    }

    static public List<TKey> GetKeys()
    {
        return Instance.GetDictionary().Keys;
    }

    protected static int[] ParseInts(string data)
    {
        return (
            from str in Regex.Split(data, ",")
            select int.Parse(str.Trim())
        ).ToArray();
    }
}
