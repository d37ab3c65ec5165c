/// <summary>
/// 道具类型种类
/// </summary>
public enum ItemType
{
    /// <summary>
    /// None is 0, so an unset field means no type; One to Six equal their numbers.
    /// </summary>
    None = 0,
    /// <summary>
    /// 类型1
    /// </summary>
    One=1,
    /// <summary>
    /// 类型2
    /// </summary>
    Tow=2,
    /// <summary>
    /// 类型3
    /// </summary>
    Three=3,
    /// <summary>
    /// 类型4
    /// </summary>
    Four=4,
    /// <summary>
    /// 类型5
    /// </summary>
    Five=5,
    /// <summary>
    /// 类型6
    /// </summary>
    Six=6,
}
