/*
 * The Type1 button disables every button for ResetTime and can be pressed again. Any other button
 * disables itself after one click and stays disabled through restores, until OnReset sets it back
 * to StartEnable.
 */
using UnityEngine;

public class JingZhe_ItemButton : ItemButton
{
    private bool click;

    protected override void OnClick()
    {
        if (ButtonType == ButtonType.Type1Button)
        {
            ItemTooltipPlane.SetAllItemButtonDisableAndEnable(ResetTime);
        }
        else
        {
            SetInteractable(false);
            click = true;
        }
        GameManager.Instance.OnButtonClick(ButtonType);
    }

    protected override void OnButtonRestore()
    {
        if (click)
        {
            SetInteractable(false);
        }
    }

    public override void OnReset()
    {
        base.OnReset();
        SetInteractable(StartEnable);
        click = false;
    }
}
