/*
 * A press disables all item buttons for ResetTime, then re-enables and highlights this one as the
 * chosen button and forwards its type. Restoring clears the choice and the highlight.
 */
using UnityEngine;
using UnityEngine.UI;


public class KongRongRangLi_ItemButton : ItemButton
{


    protected override void OnClick()
    {
        //选择按钮
        ItemTooltipPlane.SetAllItemButtonDisableAndEnable(ResetTime); //禁用其他按钮
        Button.interactable = true; //打开当前按钮
        ShowButtonEffect(gameObject);
        ItemTooltipPlane.SetChooseButton(Button);
        GameManager.Instance.OnButtonClick(ButtonType);
    }

    protected override void OnButtonRestore()
    {
        ItemTooltipPlane.SetChooseButton(null);
        ShowButtonEffect(null);
    }
}
