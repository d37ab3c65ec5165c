/*
 * A button that ignores presses on the button already chosen. Otherwise it calls SetChooseButton
 * with false and then runs the base click.
 */
using UnityEngine;

public class ZhongGuoJie_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        if (IsCurrentButton(Button))
        {
            return;
        }
        SetChooseButton(false);
        base.OnClick();
    }
}
