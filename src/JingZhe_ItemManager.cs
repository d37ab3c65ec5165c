/*
 * Collects every effect item under the Item child once. A button shows the first item whose
 * ButtonType matches, and reset hides all of them.
 */
using UnityEngine;

public class JingZhe_ItemManager : IteManager
{
    private JingZhe_Item[] JingZhe_Item;

    public JingZhe_ItemManager(Transform lookat) : base(lookat)
    {
        JingZhe_Item = lookat.Find("Item").GetComponentsInChildren<JingZhe_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < JingZhe_Item.Length; i++)
        {
            if (buttonType == JingZhe_Item[i].ButtonType)
            {
                JingZhe_Item[i].ShowItem(true);
                // Because of the break, a later item with the same ButtonType is never shown.
                break;
            }
        }
    }

    public override void OnReSet()
    {
        for (int i = 0; i < JingZhe_Item.Length; i++)
        {
            JingZhe_Item[i].ShowItem(false);
        }
    }
}
