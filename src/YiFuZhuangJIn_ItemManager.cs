/*
 * Paint-by-tap interaction. A button click only records the chosen ButtonType. A later tap on a
 * YiFuZhuangJin_Item looks up the first cached item with the same ButtonType and tints all its
 * materials with the colour for the recorded button. OnReSet whitens every item and sets the
 * choice back to None, so taps made before any choice paint white.
 */
using UnityEngine;

public class YiFuZhuangJIn_ItemManager : IteManager
{

    private YiFuZhuangJin_Item[] items;

    private ButtonType CurrentButtonType;
    public YiFuZhuangJIn_ItemManager(Transform lookat) : base(lookat)
    {
        items = lookat.Find("ZhuangJin/zhuangjin@Skin/Item").GetComponentsInChildren<YiFuZhuangJin_Item>();

    }

    public override void OnButtonClick(ButtonType buttonType)
    {     
        CurrentButtonType = buttonType;
    }

    /// <summary>
    /// Type1 to Type4 map to red, yellow, blue and green; None and any other type give white.
    /// </summary>
    private Color GetColor(ButtonType buttonType)
    {
        Color color=Color.white;
        switch (buttonType)
        {
            case ButtonType.None:
                color = Color.white;
                break;
            case ButtonType.Type1Button:
                color = Color.red;
                break;
            case ButtonType.Type2Button:
                color = Color.yellow;
                break;
            case ButtonType.Type3Button:
                color = Color.blue;
                break;
            case ButtonType.Type4Button:
                color = Color.green;
                break;
            default:
                break;
        }

        return color;
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            YiFuZhuangJin_Item tapped = raycastHit.transform.GetComponent<YiFuZhuangJin_Item>();
            if (tapped)
            {
                YiFuZhuangJin_Item target = null;

                // The match is by ButtonType, not by object, so the tinted item is the first
                // listed one that shares the tapped item's type.
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i].ButtonType ==tapped.ButtonType)
                    {
                        target = items[i];
                        break;
                    }
                }
                if (target)
                {
                    target.ChangeType( GetColor(CurrentButtonType));
                }
            }
        }

    }

    public override void OnReSet()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].OnReset();
        }
        CurrentButtonType = ButtonType.None;
    }

}
