/*
 * Shows the finished result. InitJiaoZi stores the step-three type, InitPengRen shows only the
 * Jiaozi entry matching both that type and the cooking pick, and StartLv5 shows panzi.
 */
using UnityEngine;
using Common;


public class BaoJiaoZi_Lv5 : Item
{

    /// <summary>
    /// 饺子
    /// </summary>
    public BaoJiaoZi_JiaoZi[] Jiaozi;

    /// <summary>
    /// 盘子
    /// </summary>
    public GameObject panzi;

    /// <summary>
    /// 选择烹饪方式
    /// </summary>
    public ButtonType PenRenType;

    /// <summary>
    /// 选择的饺子种类
    /// </summary>
    public ButtonType JiaoZi;


    /// <summary>
    /// 记录饺子类型
    /// </summary>
    /// <param name="buttonType"></param>
    public void InitJiaoZi(ButtonType buttonType)
    {
        JiaoZi = buttonType;
    }

    /// <summary>
    /// InitJiaoZi must run first. For example, with JiaoZi set to Type10Button and a Type14Button
    /// pick, only the entry with ButtonType Type10Button and ButtonType2 Type14Button is shown.
    /// </summary>
    public void InitPengRen(ButtonType buttonType)
    {
        foreach (var item in Jiaozi)
        {
            item.ShowItem(item.ButtonType == JiaoZi && item.ButtonType2 == buttonType);
        }
    }

    public void StartLv5()
    {
        panzi.SetActive(true);
    }

    public override void OnReset()
    {
        foreach (var item in Jiaozi)
        {
            item.OnReset();
        }
        panzi.SetActive(false);
    }

}
