/*
 * Sends tool presses to the scene's SunWuKong_Item. A click on an object carrying that component
 * goes to its OnClick; releases are ignored.
 */
using UnityEngine;

public class SunWuKong_ItemManager : IteManager
{
    private SunWuKong_Item SunWuKong_Item;
    public SunWuKong_ItemManager(Transform lookat) : base(lookat)
    {
        SunWuKong_Item = lookat.Find("Scene/ClickItem").GetComponent<SunWuKong_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        SunWuKong_Item.OnButtonClick(buttonType);
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            // Only the hit transform itself is checked, so a click on a child collider without the
            // component does nothing.
            SunWuKong_Item item = raycastHit.transform.GetComponent<SunWuKong_Item>();
            if (item)
            {
                item.OnClick();
            }
        }
    }
}
