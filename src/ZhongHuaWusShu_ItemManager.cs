/*
 * Routes button clicks to the Boy character. Type6Button starts the automatic sequence. Any other
 * button is cast to AnimatorType and sets that pose, so the two enums must share values.
 */
using UnityEngine;

public class ZhongHuaWusShu_ItemManager : IteManager
{
    private ZhongHuaWuShu_Item Boy;
    public ZhongHuaWusShu_ItemManager(Transform lookat) : base(lookat)
    {
        Boy = lookat.Find("Boy").GetComponent<ZhongHuaWuShu_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        if (buttonType!=ButtonType.Type6Button)
        {
            Boy.ChangeType((AnimatorType)buttonType);
        }
        else
        {
            Boy.AutoPlay();
        }
    }

    public override void OnReSet()
    {
        Boy.OnReset();
    }
}
