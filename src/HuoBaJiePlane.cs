/*
 * On Awake, locks camera rotation and scaling and asks the GameManager to play this scene's
 * background music.
 */
using UnityEngine;

public class HuoBaJiePlane : ItemTooltipPlane
{
    protected override void Awake()
    {
        base.Awake();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_HuoBaJie, true, 0.65f);
    }
}
