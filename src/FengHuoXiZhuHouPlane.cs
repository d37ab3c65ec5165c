/*
 * On reset, clears the chosen button and restores a fixed camera setup.
 */
using UnityEngine;
using UnityEngine.UI;

public class FengHuoXiZhuHouPlane : ItemTooltipPlane
{
    protected override void OnResetButton()
    {
        ChooseButton = null;
        ChangeCamera(0, 40, 55, 55, 50, 80, -100, 100, 30, 50);
    }
}
