/*
 * On each button click, calls ShowItem(true) on the scene items whose ButtonType matches and
 * ShowItem(false) on all others.
 */
using UnityEngine;

public class Feng_ItemManager : IteManager
{
    private Feng_Item[] items;
    public Feng_ItemManager(Transform lookat) : base(lookat)
    {
        items = lookat.Find("Scene").GetComponentsInChildren<Feng_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].ShowItem(buttonType == items[i].ButtonType);
        }
    }
}
