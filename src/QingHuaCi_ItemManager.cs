/*
 * Forwards each button type to the vase at QingHua/bai as a texture change, and resets it by
 * applying the None type's texture.
 */
using UnityEngine;

public class QingHuaCi_ItemManager : IteManager
{
    private QingHuaCi_Item QingHuaCi_Item;

    public QingHuaCi_ItemManager(Transform lookat) : base(lookat)
    {
        QingHuaCi_Item = lookat.Find("QingHua/bai").GetComponent<QingHuaCi_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        QingHuaCi_Item.ChangeType(buttonType);
    }

    public override void OnReSet()
    {
        QingHuaCi_Item.ChangeType(ButtonType.None);
    }
}
