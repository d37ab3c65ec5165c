/*
 * Collects a ShowItem from each child of Scene/Item and hides them all. A button press shows only
 * the props whose type matches the button and passes the type on to the character.
 */
using UnityEngine;

public class SongLianJieShu_ItemManager : IteManager
{
    private ShowItem[] showItems;
    private SongLianJieShu_Item SongLian;
    public SongLianJieShu_ItemManager(Transform lookat) : base(lookat)
    {
        Transform itemGameObject = lookat.Find("Scene/Item");
        SongLian = lookat.GetComponentInChildren<SongLianJieShu_Item>();
        int length = itemGameObject.childCount;
        showItems = new ShowItem[length];
        for (int i = 0; i < length; i++)
        {
            showItems[i] = itemGameObject.GetChild(i).GetComponent<ShowItem>();
            showItems[i].Show(false);
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < showItems.Length; i++)
        {
            // The match is on integer values: a button whose value is 2 shows just the props whose
            // itemType value is 2.
            showItems[i].Show((int)showItems[i].itemType == (int)buttonType);
        }
        SongLian.ChangeType((AnimatorType)buttonType);
    }
}
