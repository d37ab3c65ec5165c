/*
 * Shows the bird that matches the pressed button and routes clicks on a bird's marker to that
 * bird. GetComponentInParent lets hits on child colliders find the marker. The first bird with the
 * marker's ButtonType flies, and ButtonCallback then notifies listeners such as NiaoPlane, which
 * locks the camera.
 */
using UnityEngine;

public class Niao_ItemManager : IteManager
{
    Niao_Item[] items;
    public Niao_ItemManager(Transform lookat) : base(lookat)
    {
        items = lookat.Find("Item").GetComponentsInChildren<Niao_Item>();
        InitTarget(lookat.Find("Item/TouchPos"));
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].ShowItem(buttonType == items[i].ButtonType);
        }
    
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            Niao_ClikcItem niao_Click = raycastHit.transform.GetComponentInParent< Niao_ClikcItem>();
            if (niao_Click)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    if (niao_Click.ButtonType == items[i].ButtonType)
                    {
                        niao_Click.OnClick(items[i]);
                        GameManager.Instance.ButtonCallback.Invoke(niao_Click.ButtonType);
                        break;
                    }
                }
            }
           
        }
    }
}
