/*
 * Finds the item at Scene/Player under the look-at root once in the constructor and routes every
 * button click to its ShowItem.
 */
using UnityEngine;

public class HuaSheTianZu_ItemManager : IteManager
{
    private HuaSheTianZhu_Item item;

    public HuaSheTianZu_ItemManager(Transform lookat) : base(lookat)
    {
        item = lookat.Find("Scene/Player").GetComponent<HuaSheTianZhu_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        item.ShowItem(buttonType);
    }
}
