/*
 * Ignores a press on the button already chosen. Otherwise it marks the button as chosen, shows its
 * effect, tells the panel, and forwards the ButtonType to GameManager.
 */
using UnityEngine;

public class ZhongGuoYing_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        if (IsCurrentButton(Button))
        {
            return;
        }
        SetChooseButton(Button);
        ShowButtonEffect(gameObject);
        ItemTooltipPlane.OnItemButtonClick();
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
