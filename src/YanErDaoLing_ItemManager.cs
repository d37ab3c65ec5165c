/*
 * Finds the item at Scene/zhong under the look-at transform. Every button click, of any type,
 * makes it run ChangeType, and a tap plays YanErDaoLing_ZhongChu on the UI channel only when the
 * item's OnClick accepts it.
 */
using UnityEngine;

public class YanErDaoLing_ItemManager : IteManager
{
    private YanErDaoLing_Item YanErDaoLing_Item;

    public YanErDaoLing_ItemManager(Transform lookat) : base(lookat)
    {
        YanErDaoLing_Item = lookat.Find("Scene/zhong").GetComponent<YanErDaoLing_Item>();

        YanErDaoLing_Item.SetScreenHelperPos(this);
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        YanErDaoLing_Item.ChangeType(AnimatorType.None);
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick && YanErDaoLing_Item.OnClick())
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.YanErDaoLing_ZhongChu, AudioType.UI);
        }
    }
}
