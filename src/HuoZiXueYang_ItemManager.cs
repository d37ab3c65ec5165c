/*
 * Takes the monkey item from a fixed child path. Any press calls its OnClick, whatever was hit.
 * Type1 starts the dance, and any other type resets it.
 */
using UnityEngine;

public class HuoZiXueYang_ItemManager : IteManager
{
    private HouZiXueYang_Item HouZiXueYang_Item;

    public HuoZiXueYang_ItemManager(Transform lookat) : base(lookat)
    {
        HouZiXueYang_Item = lookat.Find("Scene/猴子_stand").GetComponent<HouZiXueYang_Item>();
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        // raycastHit is not checked, so a press anywhere counts.
        if (isClick)
        {
            HouZiXueYang_Item.OnClick();
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        if (buttonType == ButtonType.Type1Button)
        {
            HouZiXueYang_Item.Dance();
        }
        else
        {
            // This also covers the None that HouZiXueYangPlane sends when the song is off.
            HouZiXueYang_Item.OnReset();
        }
    }
}
