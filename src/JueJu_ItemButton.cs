/*
 * Forwards its button type to GameManager; for Type2Button it first disables all item buttons
 * through ItemTooltipPlane.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


    public class JueJu_ItemButton : ItemButton
    {

        protected override void OnClick()
        {
            if (ButtonType == ButtonType.Type2Button)
            {
                //设置 当然按钮不可用 因为有出现白鹭动画的时间
                ItemTooltipPlane.SetAllItemButtonDisableAndEnable();
            }
            GameManager.Instance.OnButtonClick(ButtonType);
        }

    }
