/*
 * Buttons that are enabled one at a time. Only Type1Button starts interactable. An accepted click
 * enables the next button through SetNextButton and disables itself. A click refused because a
 * sound is still playing leaves the button enabled.
 */
using UnityEngine;
using Common;

public class BaoZheng_ItemButton : ItemButton{


    protected override void Start()
    {
        base.Start();
        OnReset();
    }

    protected override void OnClick()
    {
        if (this.ItemTooltipPlane.OnItemButtonClick(this.ButtonType))
        {
            return;
        }

        base.OnClick();

        #region 处理激活下一个点击按钮
        SetNextButton();
        #endregion

        #region 刷新当前
        SetInteractable(false);
        #endregion
    }

    public override void OnReset()
    {
        base.OnReset();
        SetInteractable(this.ButtonType == ButtonType.Type1Button);
    }

}
