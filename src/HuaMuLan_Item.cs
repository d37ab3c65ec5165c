/*
 * When a Type2 item is shown, plays three sounds through GameManager.PlaySongSound.
 */
using UnityEngine;

public class HuaMuLan_Item : Item
{
    protected override void OnShow(bool show)
    {
        if(ButtonType == ButtonType.Type2Button && show)
        {
            GameManager.Instance.PlaySongSound(true,SoundTypeEnum.HuaMuLan_Hei, SoundTypeEnum.HuaMuLan_Ha, SoundTypeEnum.HuaMuLan_HeiHa);
        }
    }
}
