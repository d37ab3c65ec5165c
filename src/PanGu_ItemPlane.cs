/*
 * Switches the camera between two modes. The look button unlocks rotation and zoom, sets a free
 * orbit, tells GameManager that no button is chosen and shows the spin helper. The control button
 * locks the camera at a fixed zoom, selects Type1Button and hides the helper. Start also starts
 * this scene's music.
 */
using UnityEngine;

/// <summary>
/// 元神初判
/// </summary>
public class PanGu_ItemPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_PanGu, true, 0.65f);
    }

    protected override void OnLookButton()
    {
        ShowButtonEffect(LookButton.gameObject);
        ShowScaleButton(true);

        CameraController.Instance.LockCameraRotateAndScale(false);
        ChangeCamera(
            0f, 0f,  //欧拉角
            5f, 5f, 3.5f,  //缩放值
            10f, //目标 distance
            -360, 360,
            -5, 66);
        GameManager.Instance.OnButtonClick(ButtonType.None);
        GameManager.Instance.ShowHelper(HelperType.Spin,true);
        ChooseButton = LookButton.gameObject;
    }

    protected override void OnControlButton()
    {
        // Pressing the control button again while it is already chosen does nothing.
        if (IsCurrentButton(ControlButton))
            return;
        ShowButtonEffect(ControlButton.gameObject);
        ShowScaleButton(false);

        CameraController.Instance.LockCameraRotateAndScale(true);
        ChangeCamera(
            0f, 0f,  //欧拉角
            3.5f, 3.5f, 3.5f,  //缩放值
            10f, //目标 distance
            -360, 360,
            -5, 66);
        GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
        GameManager.Instance.ShowHelper(HelperType.Spin, false);
        ChooseButton = ControlButton.gameObject;
    }
}
