/*
 * Switches between two views. On reset, it selects a free-spin view with the scale buttons and
 * spin helper shown. OnControlButton selects a locked control view with fixed camera settings and
 * sends ButtonType.None to the game. OnControlButton does nothing if the control button is already
 * chosen.
 */
using UnityEngine;

public class ZuoJingGuanTianPlane : ItemTooltipPlane
{
    protected override void OnResetButton()
    {
        CameraController.Instance.LockCameraRotateAndScale(false);
        ShowScaleButton(true);
        SetChooseButton(LookButton);
        ShowButtonEffect(LookButton.gameObject);
        GameManager.Instance.ShowHelper(HelperType.Spin,true);
    }

    protected override void OnControlButton()
    {
        if (IsCurrentButton(ControlButton))
        {
            return;
        }
        CameraController.Instance.LockCameraRotateAndScale(true);
        ShowScaleButton(false);
        SetChooseButton(ControlButton);
        ShowButtonEffect(ControlButton.gameObject);
        ChangeCamera(0, 30, 8, 8, 5, 15, -360, 360, 0, 50);
        GameManager.Instance.OnButtonClick(ButtonType.None);
        GameManager.Instance.ShowHelper(HelperType.Spin,false);

        ChooseButton = ControlButton.gameObject;
    }
}
