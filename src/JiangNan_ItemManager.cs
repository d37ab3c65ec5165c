/*
 * Finds the fish group at Scene/Fish once and sends each tapped world point to it as the new swim
 * target.
 */
using UnityEngine;

public class JiangNan_ItemManager : IteManager
{
    private JiangNan_Item JiangNan_Item;

    public JiangNan_ItemManager(Transform lookat) : base(lookat)
    {
        JiangNan_Item = lookat.Find("Scene/Fish").GetComponent<JiangNan_Item>();
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            JiangNan_Item.OnClick(raycastHit.point);
        }
    }
}
