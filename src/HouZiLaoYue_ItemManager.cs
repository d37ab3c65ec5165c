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
            HouZiLaoYue_Item hZ = raycastHit.transform.GetComponent<HouZiLaoYue_Item>();
            if (hZ)
            {
                // Clicking the item sets ripple strength to 5, which then fades out.
                hZ.Setmaterial(5);
            }
        }
    }
}
