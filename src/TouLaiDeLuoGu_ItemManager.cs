/*
 * Holds the gong and drum items found as children of "Scene", shows only those matching the chosen
 * button type, passes taps to the tapped item and hides every item on reset.
 */
using UnityEngine;

public class TouLaiDeLuoGu_ItemManager : IteManager
{
    TouLaiDeLuoGu_Item[] items;
    public TouLaiDeLuoGu_ItemManager(Transform lookat)
        : base(lookat)
    {
        var scene = lookat.Find("Scene");
        int count = scene.childCount;
        items = new TouLaiDeLuoGu_Item[count];
        for (int i = 0; i < count; i++)
        {
            // One entry per child of Scene, in hierarchy order; GetComponent looks only at the
            // child itself, so the component must sit there.
            items[i] = scene.GetChild(i).GetComponent<TouLaiDeLuoGu_Item>();
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < items.Length; i++)
        {
            // Items of other types get ShowItem(false), which also stops their playing sounds.
            items[i].ShowItem(items[i].ButtonType == buttonType);
        }
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            TouLaiDeLuoGu_Item item = raycastHit.transform.GetComponent<TouLaiDeLuoGu_Item>();
            if (item)
            {
                item.OnClick();
            }
        }
    }


    public override void OnReSet()
    {
        if (items != null && items.Length > 0)
        {
            for (int i = 0; i < items.Length; i++)
            {
                items[i].OnReset();
            }
        }
    }
}
