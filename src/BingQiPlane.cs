/*
 * Refuses clicks by returning true while the last sound is still playing. Otherwise it plays the
 * entry BGM_BingQi plus the button value and forwards the click.
 */
using UnityEngine;
using Common;
public class BingQiPlane : ItemTooltipPlane
{
    AudioSource AudioSource;
    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        #region 判断声道是否在运行
        if (AudioSource != null && AudioSource.isPlaying)
        {
            return true;
        }

        #endregion
        AudioSource = GameManager.Instance.PlaySound(SoundTypeEnum.BGM_BingQi + (int)buttonType);
        GameManager.Instance.OnButtonClick(buttonType);
        return false;
    }
}
