/*
 * Passes the click to the plane's typed OnItemButtonClick instead of GameManager.
 */
using UnityEngine;

public class HuaMuLan_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        ItemTooltipPlane.OnItemButtonClick(ButtonType);
    }
}
