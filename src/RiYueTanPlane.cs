using UnityEngine;

/// <summary>
/// 梦回会昌
/// </summary>
public class RiYueTanPlane : ItemTooltipPlane
{
    /// <summary>
    /// Reset here only clears the selection and resets the camera view, without resetting items.
    /// </summary>
    protected override void OnResetButton()
    {
        ChooseButton = null;
        ChangeCamera(
            0, 50, //欧拉角
            25, 25, 15,  //缩放值
            30, //目标 distance
            -10, 10,
            20, 70);
    }
}
