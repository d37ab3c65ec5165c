/*
 * Places pooled plum-blossom copies where the player clicks a MeiHua_Item. The hidden MeiHua child
 * is the template. Each click notifies the item, records it by name, and positions either a
 * blossom from the pool or a new copy at the hit point. Reset hides every pooled blossom and
 * resets each recorded item, and destroy clears the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class MeiHua_ItemManager : IteManager
{
    private GameObject Prefab;
    private PoolManager Pool = new PoolManager();

    private Dictionary<string, MeiHua_Item> MeiHua = new Dictionary<string, MeiHua_Item>();
    public MeiHua_ItemManager(Transform lookat) : base(lookat)
    {
        Prefab =  lookat.Find("MeiHua").gameObject;
        // Hiding the template keeps it out of the scene; its copies are activated when they are
        // created.
        Prefab.SetActive(false);
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            MeiHua_Item hua = raycastHit.transform.GetComponent<MeiHua_Item>();
            if (hua)
            {
                hua.CreatPlum();

                // Items are keyed by GameObject name, so of two items sharing a name only the
                // first is reset.
                if (!MeiHua.ContainsKey(hua.name))
                {
                    MeiHua.Add(hua.name, hua);
                }
                CreatPlum(raycastHit.point);
            }


           
        }
    }

    private void CreatPlum(Vector3 pos)
    {
        GameObject go = Pool.GetGameObject(Prefab.name);

        if(go == null)
        {
            go  =  Object.Instantiate(Prefab);
            // New copies are registered under the template's name so that OnReSet can find and
            // hide them.
            Pool.AddGameObject(Prefab.name, go);

            go.SetActive(true);
        }


        go.transform.position = pos;


    }

    public override void OnReSet()
    {
        List<GameObject> gameObjects = Pool.GetGameObjectList(Prefab.name);
        if (gameObjects !=null && gameObjects.Count>0)
        {
            foreach (GameObject go in gameObjects)
            {
                if(go != null)
                    go.SetActive(false);
            }
        }

        foreach (var item in MeiHua)
        {
            item.Value.OnReset(); 
        }
    }

    public override void OnDestroy()
    {
        if(Pool != null)
        {
            Pool.ClearAllPool();
        }
    }
}
