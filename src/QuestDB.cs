/*
 * Maps quest names to condition strings. GetCondition looks a condition up by quest name through
 * the base class's static Dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class QuestDBDictionary : SerializableDictionary<string, string>
{

}



public class QuestDB : DB<QuestDB, string, string>
{
    [SerializeField]
    private QuestDBDictionary dictionary;

    public static string GetCondition(string questName)
    {
        return Dictionary[questName];
    }

    protected override SerializableDictionary<string, string> GetDictionary()
    {
        return dictionary;
    }
}
