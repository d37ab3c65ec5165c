/*
 * On a click, shows only the scene items whose ButtonType matches and hides the rest. Reset shows
 * just the items tagged ButtonType.None, so those form the resting scene.
 */
using UnityEngine;

public class SanGeHeShang_ItemManager : IteManager
{
    private SanGeHeShang_Item[] SanGeHeShang_Item;
    public SanGeHeShang_ItemManager(Transform lookat) : base(lookat)
    {
        SanGeHeShang_Item = lookat.Find("Scene").GetComponentsInChildren<SanGeHeShang_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        foreach (var item in SanGeHeShang_Item)
        {
            item.ShowItem(item.ButtonType == buttonType);
        }
    }

    public override void OnReSet()
    {
        foreach (var item in SanGeHeShang_Item)
        {
            item.ShowItem(item.ButtonType == ButtonType.None);
        }
    }
}
