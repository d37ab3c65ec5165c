/// <summary>
/// On Start, locks camera rotation and scaling when a CameraController exists, and plays the
/// BGM_DGQL music. A reset clears the chosen button and hides the scale button.
/// </summary>
public class DGQL_ItemPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        if (CameraController.Instance)
        {
            CameraController.Instance.LockCameraRotateAndScale(true);
        }
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_DGQL);
    }
    protected override void OnResetButton()
    {
        ChooseButton = null;
        ShowScaleButton(false);
    }
}
