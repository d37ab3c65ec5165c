/*
 * Groups pooled GameObjects by prefab name so that inactive ones can be reused. An object counts
 * as free purely by being inactive, so calling SetActive(false) on it returns it to the pool.
 * GetGameObject never creates anything: it reactivates an existing inactive object or returns
 * null. New objects enter a pool only through AddGameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolManager
{
    private Dictionary<string, List<GameObject>> GameObjectPoolDic = new Dictionary<string, List<GameObject>>();

    public GameObject GetGameObject(string prefabName)
    {
        GameObject prefab = null;
        List<GameObject> prefabList = null;
        // Even a lookup for an unknown name registers an empty list under that name.
        if (GameObjectPoolDic.ContainsKey(prefabName))
        {
            prefabList = GameObjectPoolDic[prefabName];
        }else
        {
            prefabList =new List<GameObject>();
            GameObjectPoolDic.Add(prefabName, prefabList);
        }

        for (int i = 0; i < prefabList.Count; i++)
        {
            // Objects destroyed elsewhere compare equal to null and are pruned. Decrementing i
            // makes sure the element shifted into slot i is not skipped.
            if(prefabList[i]==null)
            {
                prefabList.RemoveAt(i);
                i--;
                continue;
            }

            // The first inactive object found is returned; active objects are treated as in use.
            if (!prefabList[i].activeSelf)
            {
                prefab = prefabList[i];
                prefab.SetActive(true);
                break;
            }
        }

        return prefab;
    }

    /// <summary>
    /// There is no duplicate check, so adding the same object twice stores it twice.
    /// </summary>
    public void AddGameObject(string prefabName,GameObject gameObject)
    {
        if (!GameObjectPoolDic.ContainsKey(prefabName))
        {
            List<GameObject> list = new List<GameObject>();
            list.Add(gameObject);
            GameObjectPoolDic.Add(prefabName, list);
        }
        else
        {
            GameObjectPoolDic[prefabName].Add(gameObject);
        }
    }

    public List<GameObject> GetGameObjectList(string gameObjectName)
    {
        if (GameObjectPoolDic.ContainsKey(gameObjectName))
        {
            // This is the live internal list, so changes the caller makes to it alter the pool.
            return GameObjectPoolDic[gameObjectName];
        }
        return null;
    }

    public void SetAllGameObjectActive(bool active)
    {
        foreach (KeyValuePair<string,List<GameObject>> keyValuePair in GameObjectPoolDic)
        {
            for (int i = 0; i < keyValuePair.Value.Count; i++)
            {
                // Entries destroyed outside the pool read as null and are skipped.
                if (keyValuePair.Value[i] != null)
                    keyValuePair.Value[i].SetActive(active);
            }
        }
    }

    public void ClearPool(string prefabName)
    {
        
        if (GameObjectPoolDic.Count > 0 && GameObjectPoolDic.ContainsKey(prefabName))
        {
            // i never advances because RemoveAt shifts the next entry into slot 0.
            for (int i = 0; i < GameObjectPoolDic[prefabName].Count; )
            {
                GameObject.Destroy(GameObjectPoolDic[prefabName][i]);
                GameObjectPoolDic[prefabName].RemoveAt(i);
            }
            GameObjectPoolDic.Remove(prefabName);
        }
    }

    public void ClearAllPool()
    {
        // Emptying each list inside the foreach is permitted because the dictionary itself is not
        // modified until after the loop.
        foreach (KeyValuePair<string, List<GameObject>> KeyValue in GameObjectPoolDic)
        {
            for (int i = 0; i < KeyValue.Value.Count; )
            {
                GameObject.Destroy(KeyValue.Value[i]);
                KeyValue.Value.RemoveAt(i);
            }
        }

        GameObjectPoolDic.Clear();
    }
}
