/*
 * A panel whose reset only clears the chosen button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShiErYueLingHuaPlane : ItemTooltipPlane {


    protected override void OnResetButton()
    {
        ChooseButton = null;
    }
}
