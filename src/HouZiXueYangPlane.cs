/*
 * Locks camera rotation and scale, plays the scene music and keeps MainPlane to control the music
 * button. Reset hands off to GameManager.OnReset. The sound button switches between the song and
 * normal play through ButtonType.Type1 and None.
 */
using UnityEngine;

public class HouZiXueYangPlane : ItemTooltipPlane
{
    private MainPlane MainPlane;

    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_HouZiXueYang);
        MainPlane = UIManager.GetPlane(UIType.MainPlane) as MainPlane;
    }

    protected override void OnResetButton()
    {
        // Leaves out the base reset handling and resets everything through GameManager.
        GameManager.Instance.OnReset();
    }

    protected override void OnSoundButton()
    {
        // With song false it sends None, which makes HuoZiXueYang_ItemManager reset the monkey.
        if (!song)
        {
            GameManager.Instance.OnButtonClick(ButtonType.None);
        }
        else
        {
            // Stops the music through MainPlane only when it is playing, so the toggle is not
            // flipped back on.
            if (!MainPlane.BGMStop)
            {
                MainPlane.OnBGMButtonClick();
            }
            // Type1 makes HuoZiXueYang_ItemManager start the monkey's dance.
            GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
        }
        PlaySong(SoundTypeEnum.HouZiXueYang_Song);
        // Shows the touch helper only while song is false.
        GameManager.Instance.ShowHelper(HelperType.Touch, !song);
    }

    protected override void OnSongSoundEnd()
    {
        GameManager.Instance.ShowHelper(HelperType.Touch, true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_HouZiXueYang);
        // The song stopped the music through MainPlane's button, and PlayBGM does nothing while it
        // is stopped, so the same button turns it back on.
        if (MainPlane.BGMStop)
            MainPlane.OnBGMButtonClick();
    }
}
