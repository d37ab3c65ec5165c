/*
 * At construction only the Type13Button items under Scene/Item are shown. Each click then shows
 * the items matching the button plus those tagged None. For example, a Type2Button click shows
 * Type2 and None items and hides the Type13 ones.
 */
using UnityEngine;

public class ShiErShengXiao_ItemManager : IteManager
{
    private ShiErShengXiao_Item[] shiErShengXiao_Items;

    public ShiErShengXiao_ItemManager(Transform lookat) : base(lookat)
    {
        shiErShengXiao_Items = lookat.Find("Scene/Item").GetComponentsInChildren<ShiErShengXiao_Item>();
        foreach (var item in shiErShengXiao_Items)
        {
            item.ShowItem(item.ButtonType == ButtonType.Type13Button);
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        foreach (var item in shiErShengXiao_Items)
        {
            item.ShowItem(item.ButtonType == buttonType || item.ButtonType == ButtonType.None);
        }
    }
}
