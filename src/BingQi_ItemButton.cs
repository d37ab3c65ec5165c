/*
 * Type1Button clicks itself at Start so the first entry is selected. Clicks on the current button,
 * or clicks the plane refuses, are ignored. An accepted click closes the picture panel and marks
 * this button as chosen.
 */
using UnityEngine;
using Common;

public class BingQi_ItemButton : ItemButton{


    protected override void Start()
    {
        base.Start();

        if (this.ButtonType == ButtonType.Type1Button)
        {
            OnClick();
        }
    }

    protected override void OnClick()
    {
        if (IsCurrentButton(Button) || ItemTooltipPlane.OnItemButtonClick(this.ButtonType))
        {
            return;
        }

        #region 关闭大图
        GameManager.Instance.ShowPicPlane(string.Empty,false);
        #endregion

        #region 刷新当前
        SetChooseButton(true);
        #endregion
    }
}
