/*
 * Forwards its type to the game manager, then disables every item button.
 */
using UnityEngine;

public class GuoDuanWu_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
        ItemTooltipPlane.SetAllItemButton(false);
    }
}
