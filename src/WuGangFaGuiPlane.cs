/*
 * On start calls LockCameraRotateAndScale with true and plays this scene's BGM; the sound button
 * passes WuGangFaGui_Song0 and WuGangFaGui_Song together to PlaySong.
 */
using UnityEngine;

public class WuGangFaGuiPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_WuGangFaGui);
    }
    protected override void OnSoundButton()
    {
        PlaySong(SoundTypeEnum.WuGangFaGui_Song0, SoundTypeEnum.WuGangFaGui_Song);
    }
}
