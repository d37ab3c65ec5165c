/*
 * Forwards each button type to the scroll item as an AnimatorType and resets it on reset.
 */
using UnityEngine;
using DG.Tweening;

public class HuaiSuXieZi_ItemManager : IteManager
{
    private HuaiSuXieZi_Item item;

    public HuaiSuXieZi_ItemManager(Transform lookat) : base(lookat)
    {
        item = lookat.Find("SuHuai").GetComponentInChildren<HuaiSuXieZi_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        // The cast keeps the numeric value, which HuaiSuXieZi_Item then uses to index its time
        // array.
        item.ChangeType((AnimatorType)buttonType);
    }

    public override void OnReSet()
    {
        item.OnReset();
    }
}
