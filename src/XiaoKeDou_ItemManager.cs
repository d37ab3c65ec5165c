/*
 * Keeps one item per child of Scene and shows only the items whose ButtonType matches: the None
 * items at start and on reset, the chosen type on each button press, with a change sound. Taps go
 * to the tapped item's Sound animation.
 */
using UnityEngine;

public class XiaoKeDou_ItemManager : IteManager
{
    XiaoKeDou_Item[] XiaoKeDou_Item;
    public XiaoKeDou_ItemManager(Transform lookat)
        : base(lookat)
    {
        var scene = lookat.Find("Scene");
        int count = scene.childCount;
        XiaoKeDou_Item = new XiaoKeDou_Item[count];
        for (int i = 0; i < count; i++)
        {
            XiaoKeDou_Item item = scene.GetChild(i).GetComponent<XiaoKeDou_Item>();
            XiaoKeDou_Item[i] = item;
            item.ShowItem(ButtonType.None == XiaoKeDou_Item[i].ButtonType);
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        GameManager.Instance.PlaySound( SoundTypeEnum.XiaoKeDou_Change);
        for (int i = 0; i < XiaoKeDou_Item.Length; i++)
        {
            XiaoKeDou_Item[i].ShowItem(buttonType == XiaoKeDou_Item[i].ButtonType);
        }
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            // GetComponentInChildren searches the hit object and its children, so the collider may
            // be on the item itself or on an ancestor of it.
            XiaoKeDou_Item item = raycastHit.transform.GetComponentInChildren<XiaoKeDou_Item>();
            if (item)
            {
                item.ChangeType(AnimatorType.None);
            }
        }
    }

    public override void OnReSet()
    {
        for (int i = 0; i < XiaoKeDou_Item.Length; i++)
        {
            XiaoKeDou_Item[i].ShowItem(ButtonType.None == XiaoKeDou_Item[i].ButtonType);
        }
    }
}
