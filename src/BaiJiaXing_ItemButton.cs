/// <summary>
/// 百家姓  底部按钮脚本
/// </summary>
public class BaiJiaXing_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        // Every click is handed to the panel, which tracks the page and locks the buttons during
        // turning.
        ItemTooltipPlane.OnItemButtonClick(ButtonType);
    }
}
