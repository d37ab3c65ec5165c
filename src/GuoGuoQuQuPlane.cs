/*
 * Sets up the scene with a free camera and its own background music.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuoGuoQuQuPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();    
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_GuoGuoQuQu);
    }
}
