/// <summary>
/// Unlocks the camera and plays its music on Start. The control button always sends Type1 to the
/// GameManager and clears the chosen button, so the button can be pressed again.
/// </summary>
public class DuiChengDeBeiJingChengPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_DuiChengDeBeiJingCheng);
    }

    protected override void OnControlButton()
    {
        GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
        ChooseButton = null;
    }
}
