/*
 * Tooltip panel whose control button sends Type1Button to GameManager and stays disabled until
 * reset. Reset reframes the camera and re-enables the control button; the sound button plays
 * CanBaoBao_Song.
 */
using UnityEngine;

public class CaoBaoBaoPlane : ItemTooltipPlane{

    protected override void OnResetButton()
    {
        //重置相机角度
        ChangeCamera(0, 30, 5f, 5, 3, 8, -80, 80, 15, 66);
        SetChooseButton(ReSetButton);
        ControlButton.interactable = true;
    }

    protected override void OnControlButton()
    {
        GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
        ControlButton.interactable=false;
         SetChooseButton(ControlButton);
    }

    protected override void OnSoundButton()
    {
        PlaySong(new SoundTypeEnum[] { SoundTypeEnum.CanBaoBao_Song });
    }
}
