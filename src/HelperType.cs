/// <summary>
/// 动画类型
/// </summary>
public enum HelperType
{
    /// <summary>
    /// None is 0, an unassigned field's default; later members are numbered implicitly.
    /// </summary>
    None,
    /// <summary>
    /// 禁止类型
    /// </summary>
    Touch,
    /// <summary>
    /// 旋转类型
    /// </summary>
    Spin,
    /// <summary>
    /// 移动类型
    /// </summary>
    Move,
}
