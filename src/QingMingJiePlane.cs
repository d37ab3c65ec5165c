/*
 * The control button clears the choice and sends no button type.
 */
using UnityEngine;

public class QingMingJiePlane : ItemTooltipPlane
{
    protected override void OnControlButton()
    {
        ChooseButton = null;
        GameManager.Instance.OnButtonClick(ButtonType.None);
    }
}
