using UnityEngine;

public class FuQinHeTaDeErZiMen_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        // Disables all item buttons for ResetTime to block overlapping clicks.
        ItemTooltipPlane.SetAllItemButtonDisebleAndEnable(ResetTime);
        ItemTooltipPlane.OnItemButtonClick(ButtonType);
    }
}
