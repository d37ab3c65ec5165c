/*
 * Finds the dyeing item at Scene/RanBu and passes each button click and each reset to it. Each
 * click starts a new dyeing run.
 */
using UnityEngine;

public class ZiLuRanBu_ItemManager : IteManager
{
    private ZiLuRanBu_Item ZiLuRanBu_Item;
    public ZiLuRanBu_ItemManager(Transform lookat) : base(lookat)
    {
        ZiLuRanBu_Item = lookat.Find("Scene/RanBu").GetComponent<ZiLuRanBu_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        ZiLuRanBu_Item.ChangeType(buttonType);
    }

    public override void OnReSet()
    {
        ZiLuRanBu_Item.OnReset();
    }
}
