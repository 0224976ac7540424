using System.Collections.Generic;
using UnityEngine;

public class QuestDBDictionary : SerializableDictionary<string, string>
{

}



public class QuestDB : DB<QuestDB, string, string>
{
    QuestDBDictionary dictionary;

    public static string GetCondition(string questName)
    {
        return Dictionary[questName];
    }

    protected override SerializableDictionary<string, string> GetDictionary()
    {
        return dictionary;
    }
}
