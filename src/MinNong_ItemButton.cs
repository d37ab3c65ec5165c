/*
 * On click, it switches the step, disables all item buttons and unlocks the next one.
 */
using UnityEngine;

public class MinNong_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);

        ItemTooltipPlane.SetAllItemButton(false);
        SetNextButton();
    }
}
