/*
 * On start calls LockCameraRotateAndScale with true and plays this scene's BGM; the reset button
 * also clears ChooseButton after the base reset.
 */
using UnityEngine;

public class XiaoZhongYiPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_XiaoZhongYi);
    }
    protected override void OnResetButton()
    {
        base.OnResetButton();
        ChooseButton = null;
    }
}
