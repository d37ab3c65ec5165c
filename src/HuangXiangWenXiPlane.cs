using UnityEngine;

/// <summary>
/// Tooltip panel that plays a talk clip and a looping sound chosen by button.
/// </summary>
public class HuangXiangWenXiPlane : ItemTooltipPlane
{
    private AudioSource AudioSource;

    protected override void OnResetButton()
    {
        ChooseButton = null;
        GameManager.Instance.StopAudio(AudioType.Loop);
        if (AudioSource)
        {
            AudioSource.Stop();
        }
    }

    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        // Returning true while the talk clip plays rejects the click, so a new one cannot cut it
        // off.
        if (AudioSource != null && AudioSource.isPlaying)
        {
            return true;
        }

        AudioSource = GameManager.Instance.PlaySound(SoundTypeEnum.HuangXiangWenXi_Talk);
        GameManager.Instance.StopAudio(AudioType.Loop);
        // Loop sound id is the button's enum value plus BGM_HuangXiangWenXi; the SoundTypeEnum
        // entries must stay in that order.
        GameManager.Instance.PlaySound((SoundTypeEnum)((int)buttonType + (int)SoundTypeEnum.BGM_HuangXiangWenXi), AudioType.Loop);
        return false;
    }
}
