/*
 * Sets up the scene with music and a free camera. The sound button plays the scene's song, and
 * reset restores a fixed camera setup and clears the chosen button.
 */
using UnityEngine;

public class GuoChunJiePlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_GuoChunJie);
        CameraController.Instance.LockCameraRotateAndScale(false);
    }
    protected override void OnSoundButton()
    {
        PlaySong(SoundTypeEnum.GuoChunJie_Song);
    }
    protected override void OnResetButton()
    {
        ChangeCamera(0,0,30,30,1,30,-20,20,-5,20);
        ChooseButton = null; 
    }
}
