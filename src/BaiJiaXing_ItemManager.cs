/// <summary>
/// 百家姓  脚本管理器
/// </summary>
public class BaiJiaXing_ItemManager : IteManager
{
    private BaiJiaXing_Item BaiJiaXing_Item;

    private int index = 0;

    public BaiJiaXing_ItemManager(UnityEngine.Transform lookat) : base(lookat)
    {
        // The book must be found under Scene with this exact name.
        BaiJiaXing_Item = lookat.Find("Scene/百家姓_翻书").GetComponent<BaiJiaXing_Item>();
    }

    /// <summary>
    /// Type1Button steps back and any other button steps forward, within 0 to 5.
    /// </summary>
    public override void OnButtonClick(ButtonType buttonType)
    {
        if (buttonType == ButtonType.Type1Button)
        {
            index--;
            // At a limit the index is clamped and the book is not called, so for example back at 0
            // does nothing.
            if (index < 0)
            {
                index = 0;
                return;
            }
        }
        else
        {
            index++;
            if (index > 5)
            {
                index = 5;
                return;
            }
        }

        BaiJiaXing_Item.InitTextIndex(index, buttonType);
    }

    public override void OnReSet()
    {
        index = 0;
        BaiJiaXing_Item.OnReset();
    }
}
