/*
 * On Start, locks camera rotation and scaling and asks the GameManager to play this scene's
 * background music.
 */
using UnityEngine;

public class JingYeSiPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_JingYeSi, true, 0.65f);
    }
}
