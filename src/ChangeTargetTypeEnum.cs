/// <summary>
/// Transform对象强制移动速度类型
/// </summary>
public enum ChangeTargetTypeEnum : byte
{
    /// <summary>
    /// 未设置
    /// </summary>
    None,

    /// <summary>
	/// 使用iTween尝试移动Transform对象到目标位置
	/// </summary>
	CameraGotoTargetPosition,

    /// <summary>
    /// 直接改变目标对象(用于任务相机的自动转换)
    /// </summary>
    ChangeTargetImmediately,

    /// <summary>
	/// 直接将本物体(摄像机)作为游戏主角的子类
	/// </summary>
	ToBeChildrenOfTarget,

    /// <summary>
    /// 直接改变目标对象(用于任务相机的自动转换)使用Itween插件
    /// </summary>
    ChangeTargetImmediatelyWithITween,

    /// <summary>
    /// 操作物体：相机回到环绕目标(课件的lookTarget)的状态，由拖动旋转、缩放(用于设置新的相机参数之前)
    /// </summary>
    OperateObject,
}
