/// <summary>
/// Unity层级常量对应枚举
/// </summary>
public enum LayerMaskEnum
{
    /// <summary>
    /// 默认
    /// </summary>
    Default,

    /// <summary>
    /// 透明
    /// </summary>
	TransparentFX,

    /// <summary>
    /// 忽略射线
    /// </summary>
    IgnoreRaycast,

    /// <summary>
    /// 水
    /// </summary>
    Water = 4,

    /// <summary>
    /// UI层
    /// </summary>
    UI = 5,

    /// <summary>
    /// 忽略AR相机渲染层
    /// </summary>
    ARCameraIgnore = 8,

    /// <summary>
    /// 可点击物体层
    /// </summary>
    Clickable = 9,
}
