/*
 * Keeps the buttons in a chain where only Type1Button is interactable. SetAllItemButton ignores
 * its argument and applies that rule each time, then resets each button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhongHuaWuShuPlane : ItemTooltipPlane
{
    protected override void OnResetButton()
    {
        ChooseButton = null;
        SetAllItemButton(false);
    }

    public override void SetAllItemButton(bool interactable)
    {
        for (int i = 0; i < ItemButton.Length; i++)
        {
            ItemButton[i].SetInteractable(ItemButton[i].ButtonType==ButtonType.Type1Button);
            ItemButton[i].OnReset();
        }
    }
}
