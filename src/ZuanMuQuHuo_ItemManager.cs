/*
 * Collects every piece under Scene/钻木取火. On a click, it shows the None piece, which restarts its
 * fire, and shows only the piece that matches the button. All other pieces are hidden.
 */
using UnityEngine;

public class ZuanMuQuHuo_ItemManager : IteManager
{
    private ZuanMuQuHuo_Item[] ZuanMuQuHuo_Item;
    public ZuanMuQuHuo_ItemManager(Transform lookat) : base(lookat)
    {
        // The true argument includes inactive children, which is needed because the button pieces
        // start hidden.
        ZuanMuQuHuo_Item = lookat.Find("Scene/钻木取火").GetComponentsInChildren<ZuanMuQuHuo_Item>(true);
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        foreach (var item in ZuanMuQuHuo_Item)
        {
            if (item.ButtonType==ButtonType.None)
            {
                item.ShowItem(true);
            }
            else
            {
                item.ShowItem(item.ButtonType == buttonType);
            }
        }
    }
}
