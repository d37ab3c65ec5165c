/*
 * Collects every YouZiYin_Item under People. Any button click, of any type, shows all of them, and
 * OnReSet resets each one.
 */
using UnityEngine;

public class YouZiYin_ItemManager : IteManager
{
    private YouZiYin_Item[] items;

    public YouZiYin_ItemManager(Transform lookat) : base(lookat)
    {
        items = GetComponent<YouZiYin_Item>(lookat.Find("People"));
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].ShowItem(true);
        }
    }

    public override void OnReSet()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].OnReset();
        }
    }
}
