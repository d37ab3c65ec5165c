using UnityEngine;

public class ZuanMuQuHuo_ItemManager : IteManager
{
    private ZuanMuQuHuo_Item[] ZuanMuQuHuo_Item;
    public ZuanMuQuHuo_ItemManager(Transform lookat) : base(lookat)
    {
        // Finds the items under this path while all are still active: the manager is made in the
        // scene's Awake, before each typed item's Start hides it.
        ZuanMuQuHuo_Item = lookat.Find("Scene/钻木取火").GetComponentsInChildren<ZuanMuQuHuo_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        foreach (var item in ZuanMuQuHuo_Item)
        {
            // The base item is shown on every click, which restarts its fire sequence.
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
