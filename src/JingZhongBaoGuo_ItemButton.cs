/*
 * On click, sends its type to the GameManager, disables all buttons for ResetTime and passes the
 * type to the panel.
 */
using UnityEngine;

public class JingZhongBaoGuo_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
        ItemTooltipPlane.SetAllItemButtonDisableAndEnable(ResetTime);
        ItemTooltipPlane.OnItemButtonClick(ButtonType);
    }
}
