/*
 * Selects an item button once. Clicking the button that is already current does nothing; otherwise
 * it runs the base click, marks itself chosen and tells the plane.
 */
using UnityEngine;
using UnityEngine.UI;

public class MangRenMoXiang_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        if (IsCurrentButton(Button))
        {
            return;
        }
        base.OnClick();

        SetChooseButton(true);
        ItemTooltipPlane.OnItemButtonClick();
    }
}
