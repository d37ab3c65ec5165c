/*
 * Finds the item at Scene/e and casts each clicked ButtonType straight to AnimatorType, so the two
 * enums must keep matching values.
 */
using UnityEngine;

public class YongE_ItemMamager : IteManager
{

    private YongE_Item YongE_Item;

    public YongE_ItemMamager(Transform lookat) : base(lookat)
    {
        YongE_Item = lookat.Find("Scene/e").GetComponent<YongE_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        YongE_Item.ChangeType((AnimatorType)buttonType);
    }
}
