/*
 * On click, calls the plane's SetAllItemButtonDisableAndEnable with 0, then sends its button type
 * to GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZiLuRanBu_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        ItemTooltipPlane.SetAllItemButtonDisableAndEnable(0);
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
