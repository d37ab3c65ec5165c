/*
 * Finds the first CATControl in the scene. Buttons go to its OnButtonClick, and confirmed scene
 * clicks go to OnCatClick.
 */
using DG.Tweening;
using UnityEngine;

public class LaoHuBaiShi_ItemManager : IteManager
{
    CATControl CATControl;

    public LaoHuBaiShi_ItemManager(Transform lookat) : base(lookat)
    {

        CATControl = lookat.GetComponentInChildren<CATControl>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        CATControl.OnButtonClick(buttonType);
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        // Any confirmed click picks a random idle action, whatever was hit.
        if (isClick)
            CATControl.OnCatClick();
    }

    public override void OnReSet()
    {
        base.OnReSet();
    }
}
