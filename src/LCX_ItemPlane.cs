/*
 * Start shows the scale button, starts looping music and unlocks the camera; the sound button
 * plays LCX_Song.
 */
using UnityEngine;

public class LCX_ItemPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        ShowScaleButton(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_LCX,true,0.65f);
        CameraController.Instance.LockCameraRotateAndScale(false);
    }

    protected override void OnSoundButton()
    {
        PlaySong(new[] { SoundTypeEnum.LCX_Song });
    }
}
