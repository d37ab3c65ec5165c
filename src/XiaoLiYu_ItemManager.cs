/*
 * A click anywhere sends every fish under Scene/Fish toward the centre, but only when none is
 * still busy with a previous click; what was hit does not matter.
 */
using UnityEngine;

public class XiaoLiYu_ItemManager : IteManager
{
    XiaoLiYu_Item[] XiaoLiYu_Item;
    public XiaoLiYu_ItemManager(Transform lookat)
        : base(lookat)
    {
        XiaoLiYu_Item = lookat.Find("Scene/Fish").GetComponentsInChildren<XiaoLiYu_Item>();
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            foreach (var item in XiaoLiYu_Item)
            {
                if (item.IsClick)
                {
                    return;
                }
            }
            foreach (var item in XiaoLiYu_Item)
            {
                item.Click();
            }
        }
    }
}
