/*
 * Turns a click on a clickable object into an animation. The idle item is hidden, and the
 * animation group shows only the child whose ButtonType matches the clicked object's. Non-click
 * events, and hits without FengCHuiCheLun_ClickItem on the hit transform, do nothing.
 */
using UnityEngine;

public class FengChuiCheLun_ItemManager : IteManager
{
    private FengChuiChuLun_Item IdleItem;
    private FengChuiChuLun_Item AnimationItem;

    public FengChuiCheLun_ItemManager(Transform lookat) : base(lookat)
    {
        IdleItem = lookat.Find("风吹车轮滚滚转/IdleItem").GetComponent<FengChuiChuLun_Item>();
        AnimationItem = lookat.Find("风吹车轮滚滚转/Animator").GetComponent<FengChuiChuLun_Item>();
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            FengCHuiCheLun_ClickItem fengCHuiCheLun_ClickItem = raycastHit.transform.GetComponent<FengCHuiCheLun_ClickItem>();
            if (fengCHuiCheLun_ClickItem)
            {
                IdleItem.ShowItem(false);
                AnimationItem.ShowItem(fengCHuiCheLun_ClickItem.ButtonType);
            }
        }
    }
}
