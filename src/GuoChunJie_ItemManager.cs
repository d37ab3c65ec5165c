/*
 * Collects one item per child of Scene/Item and hides them all at start. A button click shows the
 * first item whose ButtonType matches, and plays the matching sound when ShowItem returns true.
 * Clicks are ignored while that sound is still playing. Reset resets every item.
 */
using UnityEngine;

public class GuoChunJie_ItemManager : IteManager
{
    GuoChunJie_Item[] GuoChunJie_Item;
    AudioSource audioSource;
    public GuoChunJie_ItemManager(Transform lookat) : base(lookat)
    {

        var itemRoot = lookat.Find("Scene/Item");
        var count = itemRoot.childCount;
        GuoChunJie_Item = new GuoChunJie_Item[count];
        for (int i = 0; i < count; i++)
        {
            GuoChunJie_Item[i] = itemRoot.GetChild(i).GetComponent<GuoChunJie_Item>();
            itemRoot.GetChild(i).gameObject.SetActive(false);
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        // Blocks a new item while the previous item's sound is still playing.
        if (audioSource && audioSource.isPlaying)
        {
            return;
        }
        var isPlayAudio = false;
        for (int i = 0; i < GuoChunJie_Item.Length; i++)
        {
            if (GuoChunJie_Item[i].ButtonType == buttonType)
            {
                isPlayAudio = GuoChunJie_Item[i].ShowItem();
                // Only the first item with a matching ButtonType is considered.
                break;
            }
        }
        if (isPlayAudio)
        {
            // The sound is chosen by offset: the SoundTypeEnum member (int)buttonType places after
            // BGM_GuoChunJie. Those members must therefore be laid out in button order.
            audioSource = GameManager.Instance.PlaySound(SoundTypeEnum.BGM_GuoChunJie + (int)buttonType, AudioType.UI);
        }
    }

    public override void OnReSet()
    {
        if (GuoChunJie_Item != null && GuoChunJie_Item.Length > 0)
        {
            for (int i = 0; i < GuoChunJie_Item.Length; i++)
            {
                GuoChunJie_Item[i].OnReset();
            }
        }
    }
}
