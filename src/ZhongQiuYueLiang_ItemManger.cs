/*
 * Passes each button's value to a directional light, which turns to the angle stored for that
 * value.
 */
using UnityEngine;

public class ZhongQiuYueLiang_ItemManger : IteManager
{
    private ZhongQiuyueLiang_Item ZhongQiuyueLiang_Item;
    public ZhongQiuYueLiang_ItemManger(Transform lookat) : base(lookat)
    {
        ZhongQiuyueLiang_Item = lookat.Find("Directional light").GetComponent<ZhongQiuyueLiang_Item>();
        // Once detached from the lookat hierarchy, the light's local rotation no longer depends on
        // a parent transform.
        ZhongQiuyueLiang_Item.transform.SetParent(null);
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        ZhongQiuyueLiang_Item.SetLightToAngle((int)buttonType);
    }

}
