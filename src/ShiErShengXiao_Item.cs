/*
 * An item that adds nothing to the base ShowItem behaviour.
 */
using UnityEngine;

public class ShiErShengXiao_Item : Item {

    public override void ShowItem(bool show)
    {
        base.ShowItem(show);
    }
}
