/*
 * Locks camera rotation and scaling and starts this scene's music when the panel starts.
 */
using UnityEngine;

public class SunWuKongPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_SunWuKong, true, 0.65f);
    }
}
