/// <summary>
/// A button that reports its ButtonType, disables all item buttons for ResetTime, marks itself
/// chosen and plays a sound chosen by its type. Type1 plays sound 2, Type2 plays sound 1, Type3
/// plays sound 3, and any other type passes None.
/// </summary>
public class SanGeHeShang_ItemButton : ItemButton {

    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
        ItemTooltipPlane.SetAllItemButtonDisableAndEnable(ResetTime);
        ItemTooltipPlane.SetChooseButton(Button);
        ShowButtonEffect(gameObject);
        PlaySound();
    }

    private void PlaySound()
    {
        var sound = SoundTypeEnum.None;
        if (ButtonType == ButtonType.Type1Button)
            sound = SoundTypeEnum.SanGeHeShang_2;
        else if (ButtonType == ButtonType.Type2Button)
            sound = SoundTypeEnum.SanGeHeShang_1;
        else if (ButtonType == ButtonType.Type3Button)
            sound = SoundTypeEnum.SanGeHeShang_3;
        GameManager.Instance.PlaySound(sound);
    }
}
