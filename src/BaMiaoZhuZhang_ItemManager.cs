/*
 * Runs the planting sequence. A tool click records the tool, opens or closes the circles, and
 * sends the matching mover along the sown path. During seeding, a circle click sows the paired
 * item and enables the next button. Colour messages from the movers recolour the circles. CurType
 * stays None until the first tool click, so circle clicks before that are ignored. Reset returns
 * every part to its start.
 */
using UnityEngine;

public class BaMiaoZhuZhang_ItemManager : IteManager
{
    private BaMiaoZhuZhang_ClickItem[] ClickItem;
    private BaMiaoZhuZhang_Item[] baMiaoZhuZhang_Items;
    private BaMiaoZhuZhang_Controller Controller;
    private ButtonType CurType = ButtonType.None;

    public BaMiaoZhuZhang_ItemManager(Transform lookat) : base(lookat)
    {
        ClickItem = GetComponent<BaMiaoZhuZhang_ClickItem>(lookat.Find("Scene/ClickItem"));
        baMiaoZhuZhang_Items = GetComponent<BaMiaoZhuZhang_Item>(lookat.Find("Scene/Goods"));
        Controller = lookat.Find("Controller").GetComponent<BaMiaoZhuZhang_Controller>();
        // Registered here and removed in OnDestroy, so a destroyed manager is not called back.
        GameManager.Instance.CallbackObj += ChangeColor;
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        CurType = buttonType;
        // The sound is picked by offset from BaMiaoZhuZhang_Seeds, so the enum order must follow
        // the tool order: Type1 plays Seeds; Type4 (10511) has no sound.
        GameManager.Instance.PlaySound(SoundTypeEnum.BaMiaoZhuZhang_Seeds + (int) buttonType - 1);
        GameManager.Instance.ShowHelper(HelperType.Touch, true);

        // Seeding opens every unsown circle to clicks; other tools close them and move along the
        // path already sown.
        if (CurType == ButtonType.Type1Button)
        {
            for (int i = 0; i < ClickItem.Length; i++)
            {
                ClickItem[i].ChangeType();
            }
        }
        else
        {
            for (int i = 0; i < ClickItem.Length; i++)
            {
                ClickItem[i].OnClick(CurType);
            }
        }

        // This runs for every tool, including seeding; only a mover whose ButtonType equals the
        // tool starts.
        Controller.ToolWorlk(CurType);
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (CurType != ButtonType.None)
           {
            if (isClick)
            {
                // A hit on anything but a circle is ignored.
                BaMiaoZhuZhang_ClickItem curClick = raycastHit.transform.GetComponentInParent<BaMiaoZhuZhang_ClickItem>();
                if (curClick == null)
                    return;

                // Circle and item are paired by equal ButtonType, which here identifies a spot
                // rather than a tool.
                for (int i = 0; i < baMiaoZhuZhang_Items.Length; i++)
                {                                  
                    if (baMiaoZhuZhang_Items[i].ButtonType == curClick.ButtonType)
                    {
                        // This closes the circle and, while seeding, marks it sown. The item shows
                        // the stage for the current tool and joins the path in click order.
                        curClick.OnClick(CurType);
                        baMiaoZhuZhang_Items[i].ChangeType(CurType);
                        Controller.AddPos(baMiaoZhuZhang_Items[i]);
                        break;
                    }
                }

                if (CurType == ButtonType.Type1Button)
                {
                    // Each sown circle enables Type2Button through the plane's ButtonCallback
                    // listener.
                    GameManager.Instance.ButtonCallback(ButtonType.Type2Button);
                    GameManager.Instance.PlaySound(SoundTypeEnum.BaMiaoZhuZhang_SeedsE, AudioType.UI);
                }
            }         
        }      
    }

    /// <summary>
    /// 改变诱导圈材质
    /// </summary>
    /// <param name="obj">[0] ButtonType 物体种类, [1] 材质颜色序号</param>
    private void  ChangeColor(object[] obj)
    {
        // obj must hold a boxed ButtonType and a boxed int, as the movers send them; any other
        // types make these casts throw.
        ButtonType Type = (ButtonType)obj[0];
        int colorIndex =(int)obj[1];

        for (int i = 0; i < ClickItem.Length; i++)
        {           
            if (ClickItem[i].ButtonType == Type)
            {
                ClickItem[i].ChangeType(colorIndex);
                break;
            }
        }
    }

    public override void OnReSet()
    {
        CurType = ButtonType.None;
        for (int i = 0; i < ClickItem.Length; i++)
        {
            ClickItem[i].OnReset();
        }

        for (int i = 0; i < baMiaoZhuZhang_Items.Length; i++)
        {
            baMiaoZhuZhang_Items[i].OnReset();
        }

        // This stops every mover's coroutines and clears the shared path, so no pending growth or
        // colour message fires after reset.
        Controller.OnReset();

        GameManager.Instance.ShowHelper(HelperType.Touch, false);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (GameManager.Instance)
        {
            GameManager.Instance.CallbackObj -= ChangeColor;
        }
    }

}
