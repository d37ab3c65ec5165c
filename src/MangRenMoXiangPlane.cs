/*
 * Switches the lesson's camera and UI between three modes. The control mode locks camera rotation
 * and zoom and hides the scale button. The look mode unlocks them, shows the scale button and
 * clears the spin helper and picture overlay. The item-button mode uses a different ChangeCamera
 * setting, locks the camera and clears the same overlays.
 */
using UnityEngine;
using UnityEngine.UI;

public class MangRenMoXiangPlane : ItemTooltipPlane
{
    protected override void OnControlButton()
    {
        ChangeCamera(0, 0f, 10, 10f, 10f, 20f, -360, 360f, -5f, 80f);
        CameraController.Instance.LockCameraRotateAndScale(true);
        ChooseButton = ControlButton.gameObject;
        ShowScaleButton(false);
        ShowButtonEffect(ChooseButton);
        GameManager.Instance.OnButtonClick(ButtonType.Type3Button);
    }

    protected override void OnLookButton()
    {
        ChangeCamera(0, 0f, 10, 10f, 10f, 20f, -360, 360f, -5f, 80f);

        // ChooseButton is set before ShowButtonEffect so that the effect is drawn on the look
        // button.
        ChooseButton = LookButton.gameObject;
        GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
        CameraController.Instance.LockCameraRotateAndScale(false);
        ShowScaleButton(true);
        ShowButtonEffect(ChooseButton);
        GameManager.Instance.ShowHelper(HelperType.Spin, false);
        GameManager.Instance.ShowPicPlane(string.Empty, false);
    }

    public override bool OnItemButtonClick()
    {
        ChangeCamera(0, 15f, 15, 15f, 15f, 20f, -360, 360f, -5f, 80f);
        CameraController.Instance.LockCameraRotateAndScale(true);

        ShowScaleButton(false);

        GameManager.Instance.ShowHelper(HelperType.Spin, false);
        GameManager.Instance.ShowPicPlane(string.Empty, false);
        // Returning false lets the caller carry on; MangRenMoXiang_ItemButton calls this without
        // reading the result.
        return false;
    }
}
