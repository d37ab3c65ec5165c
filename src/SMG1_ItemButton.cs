/*
 * Ignores a press on the button that is already current. Otherwise it forwards the button type to
 * GameManager, hides the touch helper and plays the button effect.
 */
using UnityEngine;

public class SMG1_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        if (ItemTooltipPlane.IsCurrentButton(Button))
        {
            return;
        }
        GameManager.Instance.OnButtonClick(ButtonType);
        GameManager.Instance.ShowHelper(HelperType.Touch, false);
        ShowButtonEffect(gameObject);
    }
}
