/*
 * Character button that clicks itself at start when it is Type1Button. A new choice tells
 * GameManager first, then the panel, then marks itself as chosen.
 */
using UnityEngine;

/*
 * 仓颉造字
 * 
 * 
 */

public class CangJiZaoZi_ItemButton : ItemButton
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

        if (IsCurrentButton(Button))
        {
            return;
        }
        GameManager.Instance.OnButtonClick(ButtonType);
        ItemTooltipPlane.OnItemButtonClick();
        SetChooseButton(true);
    }
}
