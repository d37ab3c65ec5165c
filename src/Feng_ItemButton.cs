/// <summary>
/// The Type1 button clicks itself on Start. A click is ignored if this button is already current or
/// if the plane refuses it while a sound plays. Otherwise the button becomes the chosen one and
/// runs the base click.
/// </summary>
public class Feng_ItemButton : ItemButton
{
    protected override void Start()
    {
        base.Start();
        if(ButtonType == ButtonType.Type1Button)
        {
            OnClick();
        }
    }

    protected override void OnClick()
    {
        if (IsCurrentButton(Button) || ItemTooltipPlane.OnItemButtonClick(ButtonType))
        {
            return;
        }
        SetChooseButton(true);
        base.OnClick();
    }
}
