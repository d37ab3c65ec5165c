/*
 * Routes button clicks to the one water item found at a fixed scene path. It calls ShowItem(true)
 * for Type1 and ShowItem(false) for any other type.
 */
using UnityEngine;

public class DaYuZhiShui_ItemManager : IteManager
{
    private DaYuZhiShui_Item DaYuZhiShui_Item;

    public DaYuZhiShui_ItemManager(Transform lookat) : base(lookat)
    {
        DaYuZhiShui_Item = lookat.Find("Scene/大禹治水/Item").GetComponent<DaYuZhiShui_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        DaYuZhiShui_Item.ShowItem(buttonType == ButtonType.Type1Button);
    }
}
