/*
 * Ignores re-clicks of the current button; otherwise marks and highlights itself, reports its type
 * to GameManager and notifies the plane.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class XiaoKeDou_ItemButton : ItemButton
{

    protected override void OnClick()
    {
        if (IsCurrentButton(Button))
        {
            return;
        }
        SetChooseButton(Button);
        ShowButtonEffect(gameObject);
        GameManager.Instance.OnButtonClick(ButtonType);
        ItemTooltipPlane.OnItemButtonClick();
    }
}
