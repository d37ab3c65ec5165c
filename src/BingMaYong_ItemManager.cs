/*
 * Routes button clicks to the controller and plays BingMaYong_1 on Type2Button. Raycast clicks on
 * a BingMaYong_Item move the chain forward and play a sound for that item. While the last sound is
 * playing, item clicks are ignored, so the chain waits until that sound ends.
 */
using UnityEngine;
using Common;

public class BingMaYong_ItemManager : IteManager
{
    AudioSource AudioSource;
    private BingMaYong_Contorller Contorller;
    public BingMaYong_ItemManager(Transform lookat) : base(lookat)
    {
        Contorller = lookat.Find("Scene").GetComponent<BingMaYong_Contorller>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        Contorller.ChangeType(buttonType);

        if(buttonType== ButtonType.Type2Button)
        {
            AudioSource = GameManager.Instance.PlaySound(SoundTypeEnum.BingMaYong_1);
        }
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (AudioSource && AudioSource.isPlaying)
        {
            return;
        }
        if (isClick)
        {
            BingMaYong_Item item = raycastHit.transform.GetComponentInParent<BingMaYong_Item>();
            if (item)
            {
                Contorller.Click(item);

                GameManager.Instance.ShowEffectPlane(EffectType.Strong, false);
                // The sound id is the item's ButtonType value plus a fixed offset of 10802.
                AudioSource = GameManager.Instance.PlaySound((SoundTypeEnum)((int)item.ButtonType + 10802));
            }
        }
    }
}
