/*
 * The control button sends ButtonType.None to GameManager instead of a tool type.
 */
using DG.Tweening;
using UnityEngine;

public class ShuiMoXiHePlane : ItemTooltipPlane
{
    protected override void OnControlButton()
    {
        GameManager.Instance.OnButtonClick(ButtonType.None);
    }
}
