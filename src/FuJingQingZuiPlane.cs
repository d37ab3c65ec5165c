/*
 * Highlights the control button when it is pressed and forwards a click with ButtonType.None to
 * the game manager. GameManager Callback clears the highlight again. Pressing the button that is
 * already chosen does nothing.
 */
using UnityEngine;

public class FuJingQingZuiPlane : ItemTooltipPlane
{
    protected override void Awake()
    {
        base.Awake();
        GameManager.Instance.Callback += CallBack;
    }

    protected override void OnControlButton()
    {
        if (IsCurrentButton(ControlButton))
        {
            return;
        }
        SetChooseButton(ControlButton);
        ShowButtonEffect(ControlButton.gameObject);
        GameManager.Instance.OnButtonClick(ButtonType.None);
    }
    
    void CallBack()
    {
        SetChooseButton(null);
        ShowButtonEffect(null);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Skips unsubscribing when the GameManager instance is null or already destroyed during
        // teardown.
        if(GameManager.Instance)
        {
            GameManager.Instance.Callback -= CallBack;
        }
    }
}
