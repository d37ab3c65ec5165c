/*
 * Riddle button that clicks itself at start when it is Type1Button. It ignores clicks on the
 * current button and clicks the panel refuses; the panel is only asked when the button is not
 * current.
 */
using UnityEngine;

/*
 * 猜灯谜
 * 
 */

public class CaiDengMi_ItemButton : ItemButton
{
    protected override void Start()
    {
        base.Start();
        if (ButtonType == ButtonType.Type1Button)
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
