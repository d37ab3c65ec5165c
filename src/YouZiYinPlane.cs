/*
 * The control button sends Type1Button once, then stays disabled and chosen until the reset button
 * enables it again.
 */
using UnityEngine;

public class YouZiYinPlane : ItemTooltipPlane
{

    protected override void OnResetButton()
    {
        ControlButton.interactable = true;
    }

    protected override void OnControlButton()
    {
        GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
        ControlButton.interactable = false;
        ChooseButton = ControlButton.gameObject;
    }
}
