/// <summary>
/// Disables itself before reporting its ButtonType, so it fires only once until it is re-enabled.
/// </summary>
public class ShanCunYongHuai_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        SetInteractable(false);
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
