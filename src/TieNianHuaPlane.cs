/*
 * On start calls LockCameraRotateAndScale with true and plays this scene's BGM, keeping the rest
 * of ItemTooltipPlane.
 */
using UnityEngine;

public class TieNianHuaPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_TieNianHua);
    }
}
