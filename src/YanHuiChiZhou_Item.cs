/*
 * Ingredient carrying an ItemType and a ZouType that the material manager reads; it hides itself
 * on Start and on each OnReset.
 */
using UnityEngine;

public class YanHuiChiZhou_Item : Item
{
    public ItemType ItemType;

    public YanHuiChiZhou_ItemManager.ZouType ZouType;

    private void Start()
    {
        OnReset();
    }

    public override void OnReset()
    {
        ShowItem(false);
    }

}
