/*
 * Forwards its ButtonType only if the panel returns false, then disables itself until the panel
 * re-enables all buttons.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class YanHuiChiZhou_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        if (ItemTooltipPlane.OnItemButtonClick(ButtonType))
        {
            return;
        }
        GameManager.Instance.OnButtonClick(ButtonType);
        SetInteractable(false);
    }
}
