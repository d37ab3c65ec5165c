/*
 * Any button click shows the rain item found at Scene/Rain, whatever the button type.
 */
using UnityEngine;

public class QingMingJie_ItemManager : IteManager
{
    private QingMingJie_Item Item;

    public QingMingJie_ItemManager(Transform lookat) : base(lookat)
    {
        Item = lookat.Find("Scene/Rain").GetComponent<QingMingJie_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        Item.ShowItem();
    }
}
