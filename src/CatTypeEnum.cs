/// <summary>
/// 猫动作类型枚举
/// </summary>
public enum CatTypeEnum
{
    /// <summary>
    /// End has no explicit value, so it becomes 1108, one past Eat, filling the gap before
    /// ClimbWall; no other member may take 1108.
    /// </summary>
    None = 0,

    /// <summary>
    /// 地面动画，寸土寸金
    /// </summary>
    Meow = 1104,

    /// <summary>
    /// 走路动画
    /// </summary>
    Walk = 1105,

    /// <summary>
    /// 舔瓶子
    /// </summary>
    Lick = 1106,

    /// <summary>
    /// 吃鱼干
    /// </summary>
    Eat = 1107,

    /// <summary>
    /// 动画播放结束
    /// </summary>
    End,

    /// <summary>
    /// 爬墙
    /// </summary>
    ClimbWall = 1109,

    /// <summary>
    /// 爬树
    /// </summary>
    ClimbTree = 1110,

    /// <summary>
    /// 爬文件夹
    /// </summary>
    Climb = 1111,

    /// <summary>
    /// 跑步
    /// </summary>
    Run = 1112,

    /// <summary>
    /// 舔舐. TianShi to ZhuanQuan keep the values of the SoundTypeEnum members of the same
    /// names, since CATControl.PlaySound casts one enum to the other.
    /// </summary>
    TianShi = 1154,

    /// <summary>
    /// 挠痒
    /// </summary>
    NaoYang = 1155,

    /// <summary>
    /// 转圈
    /// </summary>
    ZhuanQuan = 1156,
}
