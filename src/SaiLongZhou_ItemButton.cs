/*
 * Clicks go straight to the SaiLongZhouPlane with this button's type and ResetTime instead of the
 * base click.
 */
using UnityEngine;

public class SaiLongZhou_ItemButton : ItemButton
{
    private SaiLongZhouPlane Plane;
    protected override void Start()
    {
        base.Start();
        Plane = ItemTooltipPlane as SaiLongZhouPlane;
    }

    protected override void OnClick()
    {
        Plane.OnItemButtonClick(ButtonType, ResetTime);
    }
}
