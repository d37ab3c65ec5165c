/*
 * On click, passes ResetTime to SetAllItemButtonDisableAndEnable and then forwards the button type
 * to the plane.
 */
using UnityEngine;

public class FuQinHeTaDeErZiMen_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        ItemTooltipPlane.SetAllItemButtonDisableAndEnable(ResetTime);
        ItemTooltipPlane.OnItemButtonClick(ButtonType);
    }
}
