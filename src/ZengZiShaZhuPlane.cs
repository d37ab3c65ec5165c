/*
 * The sound button plays ZengZiShaZhu_Song and, if the song flag is then set, sends Type1Button;
 * the song's end sends Type2Button.
 */
using UnityEngine;

using UnityEngine.UI;

public class ZengZiShaZhuPlane : ItemTooltipPlane
{
    protected override void OnSoundButton()
    {
        PlaySong(SoundTypeEnum.ZengZiShaZhu_Song);

        if (song)
        {
            GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
        }
    }

    protected override void OnSongSoundEnd()
    {
        GameManager.Instance.OnButtonClick(ButtonType.Type2Button);
    }
}
