/*
 * Maps each ObjectType to a prefab GameObject set in the Inspector and hands that serialized map
 * to the shared DB base class through GetDictionary.
 */
using UnityEngine;

[System.Serializable]
public class ObjectDBDictionary : SerializableDictionary<ObjectType, GameObject>
{

}
public class ObjectDB : DB<ObjectDB, ObjectType, GameObject>
{
    [SerializeField]
    private ObjectDBDictionary dictionary;


    protected override SerializableDictionary<ObjectType, GameObject> GetDictionary()
    {
        return dictionary;
    }
}
