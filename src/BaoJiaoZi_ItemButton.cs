/// <summary>
/// 饺子   底部按钮脚本
/// </summary>
public class BaoJiaoZi_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        ItemTooltipPlane.OnItemButtonClick(ButtonType);
    }

    /// <summary>
    /// The button becomes clickable again whenever its object is enabled.
    /// </summary>
    protected void OnEnable()
    {
        SetInteractable(true);
    }
}
