/*
 * Coordinates the collecting game. Clicks on pickups are ignored while the boy talks. Otherwise he
 * speaks and the item flies to his bag. Each arrival shows its bag slot through ButtonCallback,
 * and the sixth arrival makes the boy finish.
 */
using UnityEngine;

public class ShenQiDeZhongCaoYao_ItemManager : IteManager
{
    private ShenQiDeZhaongCaoYao_Boy Boy;
    private int itemCount;
    public ShenQiDeZhongCaoYao_ItemManager(Transform lookat) : base(lookat)
    {
        // Every Item other than the boy is treated as an SQDZCY_Item and given this manager, so
        // its flight can report back through OnGetItem.
        Items = lookat.GetComponentsInChildren<Item>();
        foreach (var item in Items)
        {
            if (item is ShenQiDeZhaongCaoYao_Boy)
                Boy = item as ShenQiDeZhaongCaoYao_Boy;
            else
                (item as SQDZCY_Item).Init(this);
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        base.OnButtonClick(buttonType);
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick && !Boy.Istalk())
        {
            Item item = raycastHit.transform.GetComponent<Item>();
            if (item is SQDZCY_Item)
            {
                Boy.Talk(item.ButtonType);
                (item as SQDZCY_Item).OnClick(Boy.GetBagPos());
            }
        }
    }

    public void OnGetItem(ButtonType buttonType)
    {
        itemCount++;
        // The bag icon plays the get-item sound as it appears.
        GameManager.Instance.ButtonCallback(buttonType);
        // Six arrivals end the game; for example, the sixth flight to land raises itemCount to 6
        // and triggers Finish.
        if (itemCount >= 6)
            Boy.Finish();
    }

    public override void OnReSet()
    {
        // The panel's ResetGame hides the bag slots only on true. So while the boy talks, the
        // reset is refused and both the bag and the count stay.
        GameManager.Instance.CallbackBool(!Boy.Istalk());
        if (Boy.Istalk())
            return;
        itemCount = 0;
        foreach (var item in Items)
        {
            item.OnReset();
        }
    }
}
