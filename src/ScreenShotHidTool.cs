using UnityEngine;

/// <summary>
/// 截屏时隐藏界面
/// Lives on the canvas above the panels; hides their UI while a screenshot is taken and brings
/// it back afterwards.
/// </summary>
public class ScreenShotHidTool : MonoBehaviour
{
    /// <summary>
    /// true hides and false restores, each panel as its ScreenHidType says.
    /// </summary>
    public void OnScreenShot(bool start)
    {
        foreach (UIBase plane in GetComponentsInChildren<UIBase>())
        {
            plane.OnScreenShotHidItem(start);
        }
    }
}
