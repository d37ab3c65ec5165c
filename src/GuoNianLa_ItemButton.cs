/*
 * On click, forwards the button's type to the plane's OnItemButtonClick.
 */
using UnityEngine;

public class GuoNianLa_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        ItemTooltipPlane.OnItemButtonClick(ButtonType);
    }
}
