/*
 * Reveals the first scene item matching the clicked ButtonType and plays the show sound even when
 * no item matches. Reset deactivates every item.
 */
using UnityEngine;

public class ShanCunYongHuai_ItemManager : IteManager
{
    private ShanCunYongHuai_Item[] items;

    public ShanCunYongHuai_ItemManager(Transform lookat) : base(lookat)
    {
        // Items are collected once, from the children of Scene, so items added later are not
        // tracked.
        items = lookat.Find("Scene").GetComponentsInChildren<ShanCunYongHuai_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < items.Length; i++)
        {
            if(buttonType == items[i].ButtonType)
            {
                items[i].ShowItem(true);
                break;
            }
        }
        GameManager.Instance.PlaySound(SoundTypeEnum.ShanCunYongHuai_Show, AudioType.UI);
    }

    public override void OnReSet()
    {
        for (var i = 0; i < items.Length; i++)
        {
            items[i].OnReset();
        }
    }
}
