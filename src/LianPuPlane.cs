/*
 * On Start, leaves the camera free to rotate and scale and asks the GameManager to play this
 * scene's background music.
 */
using UnityEngine;

public class LianPuPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_LianPu, true, 0.65f);
    }
}
