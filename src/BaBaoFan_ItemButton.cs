/// <summary>
/// 八宝饭  底部按钮脚本
/// </summary>
public class BaBaoFan_ItemButton : ItemButton
{
    private BaBaoFan_ItemPlane BaBaoFan_ItemPlane;

    protected override void Start()
    {
        base.Start();

        BaBaoFan_ItemPlane = ItemTooltipPlane as BaBaoFan_ItemPlane;
    }

    protected override void OnClick()
    {
        // A click is ignored while the previous button's narration is still playing, so steps
        // cannot be queued over each other.
        if (ItemTooltipPlane.ButtonAudioSourceIsPlaying()) return;
        // The ninth button gets neither the placing sound nor a narration clip; the clip is picked
        // by offset from BaBaoFan_PutItem, so the enum order must match the button order.
        if (ButtonType!= ButtonType.Type9Button)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.BaBaoFan_PutItem, AudioType.Common, false, 0.5f);
            ItemTooltipPlane.PlayButtonSound(SoundTypeEnum.BaBaoFan_PutItem + (int)ButtonType);
        }
        BaBaoFan_ItemPlane.OnItemButtonClick(ButtonType);
        // Each ingredient button can be used once per round; only the reset re-enables it.
        SetInteractable(false);
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
