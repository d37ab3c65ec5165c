/*
 * Switches between two modes. Control mode locks the camera, shows the touch helper, sets the
 * camera and sends Type2Button to the manager. Look mode unlocks the camera and sends Type1Button.
 */
using UnityEngine;
using Common;

public class BingMaYongPlane : ItemTooltipPlane
{
    protected override void OnControlButton()
    {
        ChooseButton = ControlButton.gameObject;
        ShowButtonEffect(ChooseButton);
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.ShowHelper(HelperType.Touch, true);
        ShowScaleButton(false);
        ChangeCamera(0, 0, 12, 12, 5, 15, -360, 360, -80, 80);
        GameManager.Instance.OnButtonClick(ButtonType.Type2Button);
    }

    protected override void OnLookButton()
    {
        ChooseButton = LookButton.gameObject;
        ShowButtonEffect(ChooseButton);
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.ShowHelper(HelperType.Touch, false);
        ShowScaleButton(true);
        GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
    }
}
