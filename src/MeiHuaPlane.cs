/*
 * Sets up the plum-blossom lesson. On start it locks camera rotation and zoom and loops the
 * lesson's music; the sound button plays its song, and reset just forgets the chosen button.
 */
using UnityEngine;
using UnityEngine.UI;

public class MeiHuaPlane : ItemTooltipPlane
{  
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);

        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_MeiHua, true, 0.65f);
    }

    protected override void OnSoundButton()
    {
        PlaySong(SoundTypeEnum.MeiHua_Song);
      
    }

    protected override void OnResetButton()
    {
        ChooseButton = null;
    }
}
