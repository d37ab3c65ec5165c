/*
 * The look button highlights itself, clears the chosen button, hides the scale button and resets
 * the scene.
 */
using UnityEngine;

/// <summary>
/// 踏上长征路，潜心飞跨越
/// </summary>
public class PaChangChengPlane : ItemTooltipPlane
{
    protected override void OnLookButton()
    {
        ShowButtonEffect(LookButton.gameObject);
        ChooseButton = null;
        ShowScaleButton(false);
        GameManager.Instance.OnReset();
    }
}
