/*
 * Auto-selects the Type1Button at start. On click, it selects itself unless it is already current
 * or the plane refuses while narration plays.
 */
using UnityEngine;

public class Niao_ItemButton : ItemButton
{
    protected override void Start()
    {
        base.Start();
        
        if (ButtonType == global::ButtonType.Type1Button)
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

    }
}
