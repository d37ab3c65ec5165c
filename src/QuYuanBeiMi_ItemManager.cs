/*
 * Casts each button type to an AnimatorType by its value and hands it to the item at QuYuan; reset
 * is passed straight through.
 */
using UnityEngine;

public class QuYuanBeiMi_ItemManager : IteManager
{
    private QuYuanBeiMi_Item item;

    public QuYuanBeiMi_ItemManager(Transform lookat) : base(lookat)
    {
        item = lookat.Find("QuYuan").GetComponent<QuYuanBeiMi_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        item.ChangeType((AnimatorType)buttonType);
    }

    public override void OnReSet()
    {
        item.OnReset();
    }
}
