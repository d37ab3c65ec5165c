/*
 * The click behaves exactly as the base ItemButton click.
 */
using UnityEngine;

public class RiYueTan_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        base.OnClick();
    }
}
