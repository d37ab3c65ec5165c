/*
 * Manages a chain of clickable items found under Scene/Item, keyed by each item's Index so that
 * neighbours can be looked up. A click on any item disables every item's collider and starts that
 * item's show, which spreads to its neighbours through GetItem. Each show places a pooled smoke
 * effect through CreateEffect. OnReSet restores the colliders, stops running shows and hides all
 * pooled effects.
 */
using System.Collections.Generic;
using UnityEngine;

public class FengHuoXiZhuHou_ItemManager : IteManager
{
    FengHuoXiZhuhou_Item[] items;
    PoolManager PoolManager = new PoolManager();
    /// <summary>
    /// Dic.Add throws on a duplicate Index, so each item under Scene/Item needs a distinct Index.
    /// </summary>
    Dictionary<int, FengHuoXiZhuhou_Item> Dic = new Dictionary<int, FengHuoXiZhuhou_Item>();
    /// <summary>
    /// Item count, used by the items as the upper bound when stepping to a neighbour; Dic[index]
    /// throws for a missing key, so the walk needs Indexes that run from 0 to Max-1 without gaps.
    /// </summary>
    public int Max;
    Transform tartget;
    public FengHuoXiZhuHou_ItemManager(Transform lookat) : base(lookat)
    {
        items = lookat.Find("Scene/Item").GetComponentsInChildren<FengHuoXiZhuhou_Item>();
        Max = items.Length;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].Init(this);
            Dic.Add(items[i].Index, items[i]);
        }

        tartget = lookat.Find("Scene/TouchPos");
        InitTarget(tartget);
    }


    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            var item = raycastHit.transform.GetComponent<FengHuoXiZhuhou_Item>();
            if (item)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    // Disabling every collider before the show blocks further clicks until OnReSet
                    // turns them back on.
                    items[i].StartShow();
                }

                item.OnClick();
            }
        }
    }

    public FengHuoXiZhuhou_Item GetItem(int index)
    {
        return Dic[index];
    }

    public void CreateEffect(Transform transform)
    {
        var go = PoolManager.GetGameObject("FengHuoXiZhuHou_Smoke");
        // When the pool returns nothing, a new smoke object is created and registered so later
        // calls can reuse it.
        if (go == null)
        {
            go = ResourcesManager.CreateGameObject("FengHuoXiZhuHou_Smoke");
            PoolManager.AddGameObject("FengHuoXiZhuHou_Smoke", go);
        }
        else
        {
            // A reused object is reactivated, since OnReSet deactivates every pooled object.
            go.SetActive(true);
        }

        go.transform.position = transform.position;
    }

    public override void OnReSet()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].OnReset();
        }
        PoolManager.SetAllGameObjectActive(false);
    }
}
