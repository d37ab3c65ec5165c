/*
 * A step button that works only once per reset. At reset, only the Type1 button is clickable. A
 * click disables itself and calls SetNextButton. Type1 also switches the plane's camera, and every
 * click forwards the type to GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class HuaiSuXieZi_ItemButton : ItemButton
{
    /// <summary>
    /// Set by a click, cleared by reset: each step runs once until reset.
    /// </summary>
    private bool click;

    protected override void Start()
    {
        base.Start();
        // Runs reset at start so the first state matches a reset.
        OnReset();
    }

    protected override void OnClick()
    {
        if (click)
        {
            return;
        }

        click = true;
        SetInteractable(false);
        // Runs before the click is forwarded, while this button is already disabled.
        SetNextButton();
        if (ButtonType == ButtonType.Type1Button)
        {
            ItemTooltipPlane.OnItemButtonClick();
        }
        GameManager.Instance.OnButtonClick(ButtonType);
    }

    public override void OnReset()
    {
        base.OnReset();
        click = false;
        // Only the first step starts clickable.
        SetInteractable(ButtonType == ButtonType.Type1Button);
    }
}
