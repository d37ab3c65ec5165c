/*
 * On click, marks itself used, has the panel disable all item buttons for ResetTime and sends its
 * ButtonType. When buttons are restored a used one stays disabled, until OnReset clears the flag
 * and re-enables it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ZhengChengGong_ItemButton : ItemButton
{
    private bool click;
    protected override void OnClick()
    {
        click = true;
        ItemTooltipPlane.SetAllItemButtonDisableAndEnable(ResetTime);
        GameManager.Instance.OnButtonClick(ButtonType);
    }
    protected override void OnButtonRestore()
    {
        if (click)
        {
            Button.interactable = false;
        }
    }


    public override void OnReset()
    {
        base.OnReset();
        click = false;
        SetInteractable(true);
    }
}
