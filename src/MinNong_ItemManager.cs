/*
 * Shows the wheat step that matches a pressed button and plays that step's two narration clips on
 * it. The items are found once, including inactive ones. Each press shows the matching item, hides
 * the rest, picks a clip pair by button type and hands it to the shown item. Reset is forwarded to
 * every item.
 */
using UnityEngine;

public class MinNong_ItemManager : IteManager
{
    private MinNong_Item[] MinNong_Item;

    public MinNong_ItemManager(Transform lookat) : base(lookat)
    {
        // The true argument includes inactive children; without it, the steps MinNong_Item hides
        // at start would not be found.
        MinNong_Item = lookat.GetComponentsInChildren<MinNong_Item>(true);
    }

    /// <summary>
    /// 按钮被按下的回调
    /// </summary>
    /// <param name="buttonType"></param>
    public override void OnButtonClick(ButtonType buttonType)
    {
        MinNong_Item show = null;
        foreach (var item in MinNong_Item)
        {
            if (buttonType == item.ButtonType)
            {
                // If several items share the button type, the last one found receives the sound.
                show = item;
                item.ShowItem(true);
            }
            else
            {
                item.ShowItem(false);
            }
        }

        // Type6 has no narration among the lesson's sounds, so nothing is played for it.
        SoundTypeEnum Sound1 = SoundTypeEnum.None;
        SoundTypeEnum Sound2 = SoundTypeEnum.None;
        switch (buttonType)
        {
            case ButtonType.Type1Button:
                Sound1 = SoundTypeEnum.MinNong_GeMaiZi;
                Sound2 = SoundTypeEnum.MinNong_LianDao;
                break;
            case ButtonType.Type2Button:
                Sound1 = SoundTypeEnum.MinNong_QuPi;
                Sound2 = SoundTypeEnum.MinNong_QuPiJi;
                break;
            case ButtonType.Type3Button:
                Sound1 = SoundTypeEnum.MinNong_MoMian;
                Sound2 = SoundTypeEnum.MinNong_ShiMo;
                break;
            case ButtonType.Type4Button:
                Sound1 = SoundTypeEnum.MinNong_HuoMian;
                Sound2 = SoundTypeEnum.MinNong_HuoMianSound;
                break;
            case ButtonType.Type5Button:
                Sound1 = SoundTypeEnum.MinNong_ZYZ;
                Sound2 = SoundTypeEnum.MinNong_Zl;
                break;
        }

        if (Sound1 != SoundTypeEnum.None)
            show.PlaySound(Sound1, Sound2);
    }

    public override void OnReSet()
    {
        foreach (var item in MinNong_Item)
        {
            // Each item also restores its own visibility, so only the first step is left showing.
            item.OnReset();
        }

       
    }
}
