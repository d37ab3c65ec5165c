/// <summary>
/// Start plays the looping tiger music and locks camera rotation and scale.
/// </summary>
public class LaoHuBaiShiPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_LaoHuBaiShi,true,0.65f);
        CameraController.Instance.LockCameraRotateAndScale(true); //摄像机锁定
        
    }
}
