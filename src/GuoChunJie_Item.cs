/*
 * Reset hides the item and clears the inherited show flag.
 */
using UnityEngine;

public class GuoChunJie_Item : Item
{
    public override void OnReset()
    {
        gameObject.SetActive(false);
        show = false;
    }
}
