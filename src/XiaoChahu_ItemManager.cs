/*
 * Passes item-button types to the single Scene/Item as animator types, and plays a tap sound when
 * the item is hit, ignoring hits while the previous tap sound still plays.
 */
using UnityEngine;
public class XiaoChahu_ItemManager : IteManager
{
    /// <summary>
    /// Source of the last tap sound; null until the first tap.
    /// </summary>
    AudioSource AudioSource;
    XiaoChaHu_Item XiaoChaHuItem;
    public XiaoChahu_ItemManager(Transform lookat)
        : base(lookat)
    {
        XiaoChaHuItem = lookat.Find("Scene/Item").GetComponent<XiaoChaHu_Item>();
    }


    public override void OnButtonClick(ButtonType buttonType)
    {
        // Relies on ButtonType and AnimatorType sharing numeric values, so a button reaches the
        // animator type of equal value.
        XiaoChaHuItem.ChangeType((AnimatorType)buttonType);
    }



    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (AudioSource == null || !AudioSource.isPlaying)
        {
            if (isClick)
            {
                XiaoChaHu_Item item = raycastHit.transform.GetComponent<XiaoChaHu_Item>();
                if (item)
                {
                    // Uses the same offset as the buttons: BGM_XiaoChaHu plus the item's
                    // ButtonType.
                    SoundTypeEnum soundTypeEnum = (SoundTypeEnum)(item.ButtonType + (int)SoundTypeEnum.BGM_XiaoChaHu);
                    AudioSource = GameManager.Instance.PlaySound(soundTypeEnum);
                }
            }
        }
    }

    public override void OnReSet()
    {
        XiaoChaHuItem.OnReset();
    }
}
