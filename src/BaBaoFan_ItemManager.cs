/*
 * Shows the scene item whose ButtonType matches the clicked button, one item per click, and hides
 * every item on reset.
 */
using UnityEngine;

public class BaBaoFan_ItemManager : IteManager
{
    public BaBaoFan_ItemManager(Transform lookat) : base(lookat)
    {
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        foreach (var item in Items)
        {
            if (buttonType == item.ButtonType)
            {
                item.ShowItem(true);
                // The loop stops at the first match, so only one item per button type is ever
                // shown by a click.
                break;
            }
        }
    }

    public override void OnReSet()
    {
        foreach (var item in Items)
        {
            item.ShowItem(false);
        }
    }
}
