/// <summary>
/// A panel whose reset re-enables all item buttons and clears the chosen one. Its sound button
/// plays the scene song.
/// </summary>
public class ShanCunYongHuaiPlane : ItemTooltipPlane
{
    protected override void OnResetButton()
    {
        SetAllItemButton(true);
        ChooseButton = null;
    }

    protected override void OnSoundButton()
    {
        PlaySong(SoundTypeEnum.ShanCunYongHuai_Song);
    }
}
