/*
 * Collects the ZhengChengGong_Item of each direct child of Scene, in child order. A click starts
 * the reveal of the first item with that ButtonType, and OnReSet resets every item and then calls
 * PlaySongSound(false).
 */
using UnityEngine;


public class ZhengChengGong_ItemManager : IteManager
{

    private ZhengChengGong_Item[] items;

    public ZhengChengGong_ItemManager(Transform lookat) : base(lookat)
    {
        Transform sceneTra = lookat.Find("Scene");

        int childCount = sceneTra.childCount;

        items = new ZhengChengGong_Item[childCount];

        for (int i = 0; i < childCount; i++)
        {
            // Each child of Scene needs the component, because the loops here use every entry
            // without null checks.
            items[i] = sceneTra.GetChild(i).GetComponent<ZhengChengGong_Item>();
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].ButtonType == buttonType)
            {
                items[i].ShowItem();
                break;
            }
        }
    }

    public override void OnReSet()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].OnReset();
        }

        GameManager.Instance.PlaySongSound(false);
    }

}
