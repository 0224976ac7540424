/*
 * Pool of reusable prefab instances. Awake creates initialAmount inactive copies, and
 * GetPooledObject activates and returns the first inactive one, adding a new copy when all are in
 * use. Callers hand an object back by deactivating it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
    public GameObject prefab;
    public int initialAmount;
    List<GameObject> pooledObjects;

    protected virtual void Awake() {
        pooledObjects = new List<GameObject>();
        for (int i = 0; i < initialAmount; i++) {
            Generate();
        }
    }

    GameObject Generate() {
        GameObject obj = Instantiate(prefab);
        obj.SetActive(false);
        pooledObjects.Add(obj); return obj;
    }

    public GameObject GetPooledObject() {
        for (int i = 0; i < pooledObjects.Count; i++) {
            var obj = pooledObjects[i];
            if (!obj.activeInHierarchy) {
                obj.SetActive(true);
                return obj;
            }
        }
        var newObject = Generate();
        newObject.SetActive(true);
        return newObject;
    }

    void OnDestroy() {
        foreach (var obj in pooledObjects) {
            // Instances are created without a parent, so they are destroyed here along with the
            // pool.
            Destroy(obj.gameObject);
        }
    }
}
