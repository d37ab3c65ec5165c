/*
 * Reset clears the chosen button and resets every item button in turn.
 */
using UnityEngine;

public class QuYuanBeiMiPlane : ItemTooltipPlane
{
    protected override void OnResetButton()
    {
        ChooseButton = null;
        Debug.Log( ItemButton.Length);
        for (int i = 0; i < ItemButton.Length; i++)
        {
            ItemButton[i].OnReset();
        }
    }
}
