/*
 * Item-button presses and the reset button both call ShowEffectPlane for the strong effect with
 * false; reset also moves the camera to a fixed view.
 */
using UnityEngine;

public class XiaoKeDouPlane : ItemTooltipPlane
{
    public override bool OnItemButtonClick()
    {
        UIManager.ShowEffectPlane(EffectType.Strong, false);
        return false;
    }
    protected override void OnResetButton()
    {
        UIManager.ShowEffectPlane(EffectType.Strong, false);
        ChangeCamera(0, 0, 5, 5, 3, 10, -360, 360, 15, 89);
    }
}
