/*
 * Maps the plane's three buttons to scene states. Look sends Type1Button and frees the camera with
 * the spin helper and scale button. Control and reset send Type2Button and Type3Button with the
 * camera locked and those aids hidden. Each button resets the camera through ChangeType and hides
 * the Strong effect plane.
 */
using UnityEngine;

/// <summary>
/// 百鸟朝凤   界面脚本
/// </summary>
public class BaiNiaoChaoFengPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_BaiNiaoChaoFeng, true, 0.65f);
    }

    protected override void OnLookButton()
    {
        ChooseButton = LookButton.gameObject;
        ShowButtonEffect(LookButton.gameObject);     
        ChangeType();
        CameraController.Instance.LockCameraRotateAndScale(false);     
        GameManager.Instance.OnButtonClick(ButtonType.Type1Button);

        GameManager.Instance.ShowEffectPlane(EffectType.Strong, false);       
        GameManager.Instance.ShowHelper(HelperType.Spin, true);
        ShowScaleButton(true);
    }

    protected override void OnControlButton()
    {
        // Only the control button ignores a repeat click; look and reset send their type again
        // each time.
        if (IsCurrentButton(ControlButton)) return;
        ChooseButton = ControlButton.gameObject;
        ShowButtonEffect(ControlButton.gameObject);       
        ChangeType();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.OnButtonClick(ButtonType.Type2Button);

        GameManager.Instance.ShowEffectPlane(EffectType.Strong, false);
        GameManager.Instance.ShowHelper(HelperType.Spin, false);
        ShowScaleButton(false);

    }

    protected override void OnResetButton()
    {
        ChooseButton = ReSetButton.gameObject;
        ShowButtonEffect(ReSetButton.gameObject);      
        ChangeType();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.OnButtonClick(ButtonType.Type3Button);

        GameManager.Instance.ShowEffectPlane(EffectType.Strong, false);
        GameManager.Instance.ShowHelper(HelperType.Spin, false);
        ShowScaleButton(false);
    }

    private void ChangeType()
    {
        // All three buttons use this same camera setup.
        ChangeCamera(0 , 0, 3, 3, 2f, 4.6f, -360, 360, -89, 89);
    }

}
