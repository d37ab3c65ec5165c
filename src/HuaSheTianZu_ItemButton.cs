/*
 * On click, forwards the button type to the GameManager, lets the panel relock the camera, then
 * marks itself chosen.
 */
using UnityEngine;

public class HuaSheTianZu_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
        ItemTooltipPlane.OnItemButtonClick();
        SetChooseButton(true);
    }
}
