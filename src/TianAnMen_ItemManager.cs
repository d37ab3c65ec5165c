/*
 * While an object is pressed, shows the picture at "Texture/" plus the hit object's name, e.g. an
 * object named Lamp loads "Texture/Lamp"; release hides it.
 */
using UnityEngine;

public class TianAnMen_ItemManager : IteManager
{
    public TianAnMen_ItemManager(Transform lookat)
        : base(lookat)
    {

    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            GameManager.Instance.ShowPicPlane("Texture/" + raycastHit.transform.name,true);
        }
        else
        {
            GameManager.Instance.ShowPicPlane(string.Empty, false);
        }
    }
}
