/*
 * Ignores clicks on the button already chosen. If the plane's OnItemButtonClick returns true it
 * stops there. Otherwise it forwards the type to GameManager and marks itself as chosen.
 */
using UnityEngine;

public class HuangXiangWenXi_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        if (IsCurrentButton(Button))
        {
            return;
        }

        if (ItemTooltipPlane.OnItemButtonClick(ButtonType))
        {
            return;
        }

        GameManager.Instance.OnButtonClick(ButtonType);
        SetChooseButton(gameObject);
    }
}
