/// <summary>
/// A click passes its ButtonType to the GameManager, then asks the plane to toggle the buttons
/// after ResetTime.
/// </summary>
public class DaYuZhiShui_ItemButton : ItemButton
{ 
    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
        ItemTooltipPlane.SetAllItemButtonDisableAndEnable(ResetTime);
    }
}
