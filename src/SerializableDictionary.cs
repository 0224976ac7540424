using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pairs kept as two parallel lists, the key at i with the value at i, because Unity and
/// BinaryFormatter store lists but not a Dictionary. Lookups by key are linear.
/// </summary>
[Serializable]
public class SerializableDictionary<TKey, TValue>
{
    [SerializeField]
    private List<TKey> keys = new List<TKey>();
    [SerializeField]
    private List<TValue> values = new List<TValue>();

    /// <summary>
    /// Reading a missing key throws KeyNotFoundException; setting one appends it.
    /// </summary>
    public TValue this[TKey key]
    {
        get
        {
            int index = keys.IndexOf(key);
            if (index < 0)
            {
                throw new KeyNotFoundException("Not Found Key " + key);
            }

            return values[index];
        }
        set
        {
            int index = keys.IndexOf(key);
            if (index < 0)
            {
                keys.Add(key);
                values.Add(value);
                return;
            }

            values[index] = value;
        }
    }

    /// <summary>
    /// The pair at a position, in the order the pairs were added.
    /// </summary>
    public KeyValuePair<TKey, TValue> this[int index]
    {
        get
        {
            return new KeyValuePair<TKey, TValue>(keys[index], values[index]);
        }
    }

    public List<TKey> Keys
    {
        get
        {
            return keys;
        }
    }

    public List<TValue> Values
    {
        get
        {
            return values;
        }
    }

    public int Count
    {
        get
        {
            return keys.Count;
        }
    }

    public bool ContainsKey(TKey key)
    {
        return keys.Contains(key);
    }
}
