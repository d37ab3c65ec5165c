/*
 * Finds the three scene actors by path and routes button presses to them. Type2Button also changes
 * the item and the boy. Every press is cast to AnimatorType for the main character, so the two
 * enums must share numeric values. Reset resets all three.
 */
using UnityEngine;

public class SiMaGuangZaGang_ItemManager : IteManager
{
    private SiMaGuangZaGang_SiMaGuang SiMaGuang;
    private SiMaGuangZaGang_Item Item;
    private SiMaGuangZaGang_Boy Boy;
    public SiMaGuangZaGang_ItemManager(Transform lookat) : base(lookat)
    {
        SiMaGuang = lookat.Find("People/siMaGuang").GetComponent<SiMaGuangZaGang_SiMaGuang>();
        Boy = lookat.Find("People/boy01").GetComponent<SiMaGuangZaGang_Boy>();
        Item = lookat.Find("Scene/Item").GetComponent<SiMaGuangZaGang_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        if (buttonType == ButtonType.Type2Button)
        {
            Item.ChangeType();
            Boy.ChangeType();
        }
        SiMaGuang.ChangeType((AnimatorType)buttonType);
    }

    public override void OnReSet()
    {
        SiMaGuang.OnReset();
        Item.OnReset();
        Boy.OnReset();
    }
}
