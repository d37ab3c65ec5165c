/*
 * Passes its ButtonType to the panel's OnItemButtonClick and ignores the result.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class YongE_ItemButton : ItemButton
{
  
    protected override void OnClick()
    {
        this.ItemTooltipPlane.OnItemButtonClick(ButtonType);
    }
}
