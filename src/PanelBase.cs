/*
 * A base window for panels. showWindow marks the panel as shown and activates it, while hideWindow
 * only deactivates it, so isNewWindow stays false after the first show even once the window is
 * hidden again.
 */
using UnityEngine;

/// <summary>
/// 旧界面系统(UiController)的窗口基类：显示、隐藏、位置和父窗口
/// </summary>
public class PanelBase : MonoBehaviour
{
    /// <summary>
    /// 在UiController中登记的窗口名
    /// </summary>
    [HideInInspector]
    public string myWindowName;
    [Header("窗口的位置")]
    public Vector2 endPosition;

    /// <summary>
    /// 打开本窗口的窗口，可为空
    /// </summary>
    protected PanelBase fatherWindow;
    /// <summary>
    /// This is set by the first showWindow and never cleared.
    /// </summary>
    bool shown;

    public virtual void showWindow()
    {
        shown = true;
        gameObject.SetActive(true);
    }

    public virtual void hideWindow()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 还没有显示过的窗口为新窗口
    /// </summary>
    public bool isNewWindow()
    {
        return !shown;
    }

    public void changePosition(Vector2 position)
    {
        // Only x and y change; the current local z is kept.
        transform.localPosition = new Vector3(position.x, position.y, transform.localPosition.z);
    }

    public void setFatherWindow(PanelBase father)
    {
        fatherWindow = father;
    }

    /// <summary>
    /// 刷新窗口内容，由各窗口重写
    /// </summary>
    public virtual void refreshUI()
    {
    }
}
