/*
 * Locks camera rotation and scale and starts this scene's music.
 */
using UnityEngine;

public class HouZiLaoYuePlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_HouZiLaoYue);
    }
}
