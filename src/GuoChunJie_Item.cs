using UnityEngine;

public class GuoChunJie_Item : Item
{
    public override void OnReset()
    {
        // Hides the item and clears the shown flag.
        base.gameObject.SetActive(false);
        show = false;
    }
}
