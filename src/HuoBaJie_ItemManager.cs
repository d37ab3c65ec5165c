/*
 * Lets only one bus visit run at a time. A tap on an object with the item component starts its
 * sequence and sets Click. Further taps are ignored until OnReSet clears Click.
 */
using UnityEngine;

public class HuoBaJie_ItemManager : IteManager
{
    private bool Click;

    public HuoBaJie_ItemManager(Transform lookat) : base(lookat)
    {
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick && !Click)
        {
            // Taps on objects without the component leave Click unset, so the next tap can still
            // start a visit.
            HuoBaJie_Item huoBaJie_Item = raycastHit.transform.GetComponent<HuoBaJie_Item>();
            if (huoBaJie_Item)
            {
                huoBaJie_Item.OnClick(this);
                Click = true;
            }
        }

    }

    public override void OnReSet()
    {
        Click = false;
        // Stops a bus that is on its way.
        foreach (var item in Items)
            item.OnReset();
    }
}
