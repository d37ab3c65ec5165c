using UnityEngine;

public class TouLaiDeLuoGuPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_TouLaiDeLuoGu);
        CameraController.Instance.LockCameraRotateAndScale(false);
    }

    public void ShowEffect()
    {
        // Flashes the Strong effect, without its sound, whenever a gong or drum button is chosen.
        UIManager.ShowEffectPlane(EffectType.Strong, false);
    }
}
