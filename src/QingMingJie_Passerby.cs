/*
 * Spawns passersby on a repeating timer, first after StartWaitTime and then every repetTIme
 * seconds, each from a random prefab in prefabsPath. Instances are pooled per prefab index under a
 * People child object, and an inactive instance is reused before a new one is loaded. Each spawned
 * person then gets its animation started through QingMingJie_People. That component hides the
 * person again after its set time, so it becomes free for reuse.
 */
using System.Collections.Generic;
using UnityEngine;

public class QingMingJie_Passerby : MonoBehaviour
{
    public Transform starPos;
    Transform parent;

    public string[] prefabsPath;


    public float StartWaitTime = 15;
    public float repetTIme = 5;
    /// <summary>
    /// Keyed by index into prefabsPath, so each list holds copies of one prefab only.
    /// </summary>
    private Dictionary<int, List<GameObject>> pool = new Dictionary<int, List<GameObject>>();

    void Start ()
	{
        parent = new GameObject("People").transform;
        parent.SetParent(transform);
        parent.position = Vector3.zero;

        InvokeRepeating("Make", StartWaitTime, repetTIme);


    }

	private void Make()
	{
        int index = Random.Range(0, prefabsPath.Length);
        var people = GetPeoplo(index);

        people.GetComponent<QingMingJie_People>().ChangeType();
    }

    private GameObject GetPeoplo(int index)
    {
        List<GameObject> plist = null;
        GameObject returnPeople = null;


        if (pool.ContainsKey(index))
        {
            plist = pool[index];
        }
        else
        {
            plist = new List<GameObject>();
            pool.Add(index, plist);
        }

        foreach (var p in plist)
        {
            // Null check skips destroyed entries; an inactive one is reused, moved back to starPos.
            if (p != null && !p.activeSelf)
            {
                p.SetActive(true);
                p.transform.position = starPos.position;
                returnPeople = p;
                break;
            }
        }

        if (returnPeople == null)
        {
            returnPeople = ResourcesManager.CreateGameObject(prefabsPath[index]);
            returnPeople.transform.SetParent(parent);
            // New instances start at starPos too.
            returnPeople.transform.position = starPos.position;
            plist.Add(returnPeople);
        }

        return returnPeople;
    }

}
