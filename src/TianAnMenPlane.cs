/*
 * Scene panel that on start calls LockCameraRotateAndScale with false and plays this scene's BGM;
 * the sound button plays its song, and the look button only selects and highlights itself.
 */
using UnityEngine;

public class TianAnMenPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_TianAnMen);
    }


    protected override void OnSoundButton()
    {
        base.PlaySong(SoundTypeEnum.TianAnMen_Song);
    }

    protected override void OnLookButton()
    {
        ChooseButton = LookButton.gameObject;
        ShowButtonEffect(LookButton.gameObject);
    }
}
