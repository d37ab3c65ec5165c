/// <summary>
/// Once the base panel has started, this panel locks camera rotation and scaling and starts the
/// ZhongGuoHong background music looping at 0.65 volume.
/// </summary>
public class ZhongGuoHongPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_ZhongGuoHong, true, 0.65f);
    }
}
