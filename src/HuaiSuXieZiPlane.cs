/*
 * Sets a fixed camera view at start and on reset, and resets each item button on reset. The first
 * item button switches to a view with the first two values set to -35 and 15.
 */
using UnityEngine;
using UnityEngine.UI;

public class HuaiSuXieZiPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        ChangeCamera(0, 0f, 3, 3, 2, 10, -60, 60, -5, 80);
    }

    protected override void OnResetButton()
    {
        ChooseButton = null;
        foreach (var item in ItemButton)
        {
            item.OnReset();
        }
        ChangeCamera(0f, 0f, 3, 3, 2, 10, -60, 60, -5, 80);
    }

    public override bool OnItemButtonClick()
    {
        // Returns false, so the calling button goes on to forward its type to GameManager.
        ChangeCamera(-35, 15, 3, 3, 2, 10, -60, 60, -5, 80);
        return false;
    }
}
