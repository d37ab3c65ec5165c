/*
 * Reset clears the chosen button and calls OnReset on every item button; for
 * ZhengChengGong_ItemButton this clears the used flag and re-enables the button.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ZhengChengGongPlane : ItemTooltipPlane
{
    protected override void OnResetButton()
    {
        ChooseButton = null;
        for (int i = 0; i < ItemButton.Length; i++)
        {
            ItemButton[i].OnReset();
        }
    }
}
