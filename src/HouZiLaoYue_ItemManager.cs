/*
 * A click that hits a HouZiLaoYue_Item sets its distortion to 5 and lets it ease back down. Misses
 * and releases are ignored.
 */
using UnityEngine.UI;
using UnityEngine;

public class HouZiLaoYue_ItemManager : IteManager
{
    public HouZiLaoYue_ItemManager(Transform lookat) : base(lookat)
    {
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            HouZiLaoYue_Item item = raycastHit.transform.GetComponent<HouZiLaoYue_Item>();
            if (item)
            {
                item.Setmaterial(5);
            }
        }
    }
}
