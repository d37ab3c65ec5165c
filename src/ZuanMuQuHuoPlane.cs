/*
 * After base setup, locks camera rotation and scaling and starts this panel's background music.
 */
using UnityEngine;

public class ZuanMuQuHuoPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_ZuanMuQuHuo,true,0.65f);
    }
}
