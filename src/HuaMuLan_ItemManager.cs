/*
 * Shows only the items whose ButtonType matches the last button type and hides the rest. At start,
 * only the None items are visible.
 */
using UnityEngine;

public class HuaMuLan_ItemManager : IteManager
{
    private HuaMuLan_Item[] HuaMuLan_Item;

    public HuaMuLan_ItemManager(Transform lookat) : base(lookat)
    {
        HuaMuLan_Item = lookat.transform.Find("Scene").GetComponentsInChildren<HuaMuLan_Item>();

        foreach (var item in HuaMuLan_Item)
        {
            // Each item is matched against None, so the starting view equals what a None press
            // shows.
            item.ShowItem(item.ButtonType == ButtonType.None);
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        foreach (var item in HuaMuLan_Item)
        {
            item.ShowItem(item.ButtonType == buttonType);
        }
    }
}
