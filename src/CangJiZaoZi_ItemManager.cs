/*
 * Shows only the items under Scene whose ButtonType matches the clicked button. A click that hits
 * an item reveals its word and raises GameManager.Callback.
 */
using UnityEngine;

/*
 * 仓颉造字
 * 
 * 
 */

public class CangJiZaoZi_ItemManager : IteManager
{

    private CangJiZaoZi_Item[] items;
    public CangJiZaoZi_ItemManager(Transform lookat) : base(lookat)
    {
        items = lookat.Find("Scene").GetComponentsInChildren<CangJiZaoZi_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].ShowItem(items[i].ButtonType == buttonType);
        }
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            // GetComponent looks on the hit transform only, so the collider must sit on the item's
            // own object.
            CangJiZaoZi_Item item = raycastHit.transform.GetComponent<CangJiZaoZi_Item>();
            if (item)
            {
                item.OnClick();
                GameManager.Instance.Callback();
            }
        }
    }
}
