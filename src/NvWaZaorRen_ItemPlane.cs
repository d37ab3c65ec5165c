/*
 * On start, it loops the lesson's music, hides the scale button and locks camera rotation and
 * zoom.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 女娲
/// </summary>
public class NvWaZaorRen_ItemPlane : ItemTooltipPlane
{ 
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_NWZR, true, 0.65f);
        ShowScaleButton(false);
        CameraController.Instance.LockCameraRotateAndScale(true);
    }
}
