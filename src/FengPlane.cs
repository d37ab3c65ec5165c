/*
 * Refuses item button clicks by returning true while the last sound it started is still playing.
 * Otherwise it plays BGM_Feng offset by the button type as an int and returns false.
 */
using UnityEngine;

public class FengPlane : ItemTooltipPlane
{
    AudioSource AudioSource;
    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        if (AudioSource && AudioSource.isPlaying)
        {
            return true;
        }
        AudioSource = GameManager.Instance.PlaySound(SoundTypeEnum.BGM_Feng + (int)buttonType);
        return false;
    }
}
