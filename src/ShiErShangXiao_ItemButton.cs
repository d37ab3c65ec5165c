/// <summary>
/// Reports its ButtonType and re-enables all item buttons before disabling itself. Because of that
/// order, only the most recently pressed button stays disabled.
/// </summary>
public class ShiErShangXiao_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
        ItemTooltipPlane.SetAllItemButton(true);
        SetInteractable(false);
    }
}
