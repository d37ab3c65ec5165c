/*
 * Lets the plane veto a click; only when the plane accepts does the button become chosen, forward
 * its type and highlight itself.
 */
using UnityEngine;
using UnityEngine.UI;


public class QingHuaCi_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        if (IsCurrentButton(Button))
            return;

        if (ItemTooltipPlane.OnItemButtonClick(ButtonType))
        {
            ItemTooltipPlane.SetChooseButton(Button);
            GameManager.Instance.OnButtonClick(ButtonType);
            ItemTooltipPlane.ShowButtonEffect(gameObject);
        }
    }
}
