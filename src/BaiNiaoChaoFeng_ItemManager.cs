/// <summary>
/// 百鸟朝凤  脚本管理器
/// </summary>
public class BaiNiaoChaoFeng_ItemManager : IteManager
{
    private BaiNiaoChaoFeng_Item[] BaiNiaoChaoFeng_Items;

    public BaiNiaoChaoFeng_ItemManager(UnityEngine.Transform lookat) : base(lookat)
    {
        // Inactive items are included so that hidden ones can be shown later.
        BaiNiaoChaoFeng_Items = lookat.Find("Scene").GetComponentsInChildren<BaiNiaoChaoFeng_Item>(true);
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        // The Type1 item shows only for Type1Button and the Type2 item only for Type2Button. The
        // Type3 item shows for Type2 and Type3, but its fire is on only for Type3.
        foreach (var item in BaiNiaoChaoFeng_Items)
        {          
            if(item.ButtonType == ButtonType.Type1Button)
            {
                item.ShowItem(buttonType == ButtonType.Type1Button);
            }
            else if (item.ButtonType == ButtonType.Type2Button)
            {
                item.ShowItem(buttonType == ButtonType.Type2Button);
            }
            else if(item.ButtonType == ButtonType.Type3Button)
            {
                item.ShowItem(buttonType != ButtonType.Type1Button);
                item.ShowFire(buttonType);
            }
        }
    }
}
