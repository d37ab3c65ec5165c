/*
 * On start the panel locks camera rotation and scaling and starts this scene's music. The look
 * button sends ButtonType.None, which makes SMG1_ItemManager hide all items, show the spin helper
 * and allow swiping.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;

public class SMG1_ItemPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_SMG1, true, 0.65f);
    }

    protected override void OnLookButton()
    {
        ShowButtonEffect(LookButton.gameObject);
        ShowScaleButton(false);
        GameManager.Instance.OnButtonClick(ButtonType.None);
    }
}
