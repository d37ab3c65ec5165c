/// <summary>
/// 按钮类型枚举
/// </summary>
public enum ButtonType
{
    #region 公共按钮类型

    /// <summary>
    /// 下一步（包饺子）
    /// </summary>
    Type0Button = -1,

    /// <summary>
    /// 无
    /// </summary>
    None = 0,

    /// <summary>
    /// 点一次出来一次消失
    /// </summary>
    Type1Button,

    /// <summary>
    /// 点一次出来一直挂着，点其他消失
    /// </summary>
    Type2Button,

    /// <summary>
    /// 单选类型
    /// </summary>
    Type3Button,

    /// <summary>
    /// 点击变色
    /// </summary>
    Type4Button,

    /// <summary>
    /// 禁用类型按钮
    /// </summary>
    Type5Button,

    /// <summary>
    /// FromAnchorPosition
    /// </summary>
    Type6Button,

    /// <summary>
    /// AnchorPositionWithBack
    /// </summary>
    Type7Button,

    /// <summary>
    /// LocalRotateForvard
    /// </summary>
    Type8Button,

    /// <summary>
    /// Zhankai
    /// </summary>
    Type9Button,

    /// <summary>
    /// Back
    /// </summary>
    Type10Button,

    /// <summary>
    /// 税收文化按钮
    /// </summary>
    Type11Button,

    /// <summary>
    /// 游戏按钮
    /// </summary>
    Type12Button,

    /// <summary>
    /// 记忆界面翻牌
    /// </summary>
    Type13Button,

    /// <summary>
    /// 拿起道具
    /// </summary>
    Type14Button,

    /// <summary>
    /// 放下
    /// </summary>
    Type15Button,

    #endregion

    #region 系统按钮类型

    /// <summary>
    /// 系统
    /// </summary>
    SystemButton = 1000,

    #endregion
}
