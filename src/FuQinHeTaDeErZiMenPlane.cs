/*
 * Sets up the scene with a locked camera and its own background music, and maps each of four item
 * buttons to a narration sound. A click is forwarded to the game manager before the sound plays.
 * The fourth button also plays an extra UI sound.
 */
using UnityEngine;

public class FuQinHeTaDeErZiMenPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_FuQinHeTaDeErZiMen);
    }

    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        // A button type outside the four cases below leaves this as None, and None is what gets
        // played.
        var soundTypeEnum = SoundTypeEnum.None;
        switch (buttonType)
        {
            case ButtonType.Type1Button:
                soundTypeEnum = SoundTypeEnum.FuQinHeTaDeErZiMen_YiGenKuaiZi;
                break;
            case ButtonType.Type2Button:
                soundTypeEnum = SoundTypeEnum.FuQinHeTaDeErZiMen_ShiShuang;
                break;
            case ButtonType.Type3Button:
                soundTypeEnum = SoundTypeEnum.FuQinHeTaDeErZiMen_BaZhang;
                break;
            case ButtonType.Type4Button:
                soundTypeEnum = SoundTypeEnum.FuQinHeTaDeErZiMen_WanRen;
                break;
        }

        GameManager.Instance.OnButtonClick(buttonType);
        GameManager.Instance.PlaySound(soundTypeEnum);
        if (buttonType == ButtonType.Type4Button)
        {
            // Plays on the UI channel in addition to the narration started above.
            GameManager.Instance.PlaySound(SoundTypeEnum.FuQinHeTaDeErZiMen_ZhangSheng,AudioType.UI);
        }
        return false;
    }
}
