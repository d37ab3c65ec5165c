/*
 * Gathers every RiYueTan_Item under the scene root and hides them at construction. Each button
 * click is offered to all items, and an item toggles only if the type is its own; reset hides them
 * all.
 */
using UnityEngine;

public class RiYueTan_ItemManager : IteManager
{
    private RiYueTan_Item[] RiYueTan_Item;

    public RiYueTan_ItemManager(Transform lookat) : base(lookat)
    {
        RiYueTan_Item = lookat.GetComponentsInChildren<RiYueTan_Item>();
        for (int i = 0; i < RiYueTan_Item.Length; i++)
        {
            RiYueTan_Item[i].ShowItem(false);
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < RiYueTan_Item.Length; i++)
        {
            RiYueTan_Item[i].Show(buttonType);
        }
    }

    public override void OnReSet()
    {
        if (RiYueTan_Item != null && RiYueTan_Item.Length > 0)
        {
            for (int i = 0; i < RiYueTan_Item.Length; i++)
            {
                RiYueTan_Item[i].OnReset();
            }
        }
    }
}
