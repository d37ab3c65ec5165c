/*
 * Looks up the light item at Scene/Light once; Type1Button shows the lights and every other button
 * type hides them.
 */
using UnityEngine;

public class JingYeSi_ItmManager : IteManager
{
    private JingYeSi_Item JingYeSi_Item;

    public JingYeSi_ItmManager(Transform lookat) : base(lookat)
    {
        JingYeSi_Item = lookat.Find("Scene/Light").GetComponent<JingYeSi_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        JingYeSi_Item.ShowItem(buttonType == ButtonType.Type1Button);
    }
}
