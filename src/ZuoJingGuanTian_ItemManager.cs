/*
 * Finds the first item among lookat's children. Any button click, whatever its type, starts the
 * item's animation and plays the talk sound; a reset is passed on to the item.
 */
using UnityEngine;

public class ZuoJingGuanTian_ItemManager : IteManager
{
    private ZuoJingGuanTian_Item item;

    public ZuoJingGuanTian_ItemManager(Transform lookat) : base(lookat)
    {
        item = lookat.GetComponentInChildren<ZuoJingGuanTian_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        item.Init();
        GameManager.Instance.PlaySound(SoundTypeEnum.ZuoJingGuanTian_Talk);
    }

    public override void OnReSet()
    {
        item.OnReset();
    }

}
