/*
 * Sends clicks to the hit object's SanZiJing_Item and ignores releases. Clicks on objects without
 * that component are also ignored.
 */
using UnityEngine;

public class SanZiJing_ItemManager : IteManager
{
    public SanZiJing_ItemManager(Transform lookat) : base(lookat)
    {

    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            var item = raycastHit.transform.GetComponent<SanZiJing_Item>();
            if (item)
            {
                item.Song();
            }
        }
    }
}
