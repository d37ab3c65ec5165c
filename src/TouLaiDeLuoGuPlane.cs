/*
 * On start plays this scene's BGM and calls LockCameraRotateAndScale with false; ShowEffect calls
 * ShowEffectPlane for the strong effect with false.
 */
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
        UIManager.ShowEffectPlane(EffectType.Strong, false);
    }
}
