using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the panels. A panel's prefab is loaded from Resources at "UI/" + its UIType name and
/// instantiated under the canvas of the current scene, so the panels go with their scene. One
/// panel is kept per UIType: showing a type whose panel is still alive shows that panel again.
/// </summary>
public class UIManager
{
    private Dictionary<UIType, UIBase> Planes = new Dictionary<UIType, UIBase>();
    private Transform CanvasRoot;

    /// <summary>
    /// The GameManager that owns this manager; the panels reach it through GameManager.Instance.
    /// </summary>
    public UIManager(GameManager gameManager)
    {
    }

    /// <summary>
    /// Returns null when the panel's prefab is missing.
    /// </summary>
    public UIBase ShowPlane(UIType uiType, string msg)
    {
        UIBase plane = OpenPlane(uiType);
        if (plane == null)
            return null;
        if (uiType == UIType.LablePlane || uiType == UIType.MessageBox)
        {
            plane.InItLablePlane(msg, GetCanvas());
        }
        else
        {
            plane.InIt(GetCanvas());
        }
        return plane;
    }

    /// <summary>
    /// Returns the open panel of that type, opening it first when it is not open yet.
    /// </summary>
    public UIBase GetPlane(UIType uiType)
    {
        UIBase plane;
        if (Planes.TryGetValue(uiType, out plane) && plane != null)
            return plane;
        return ShowPlane(uiType, string.Empty);
    }

    public UIBase ShowEffectPlane(EffectType effectType, bool sound = true)
    {
        UIBase plane = OpenPlane(UIType.EffectPlane);
        if (plane != null)
        {
            plane.ShowEffectPlane(GetCanvas(), effectType, sound);
        }
        return plane;
    }

    /// <summary>
    /// A hide (show false) goes only to a PicPlane that is open: PicPlane can slide out only a
    /// picture it has shown.
    /// </summary>
    public void ShowPicPlane(string path, bool show)
    {
        UIBase plane;
        if (!show)
        {
            if (Planes.TryGetValue(UIType.PicPlane, out plane) && plane != null)
            {
                plane.InitPic(path, GetCanvas(), false);
            }
            return;
        }
        plane = OpenPlane(UIType.PicPlane);
        if (plane != null)
        {
            plane.InitPic(path, GetCanvas(), true);
        }
    }

    /// <summary>
    /// Called from every panel's OnDestroy. Panels live in the scene's canvas and are destroyed
    /// only with it, so the whole table and the canvas are forgotten.
    /// </summary>
    public void ClearPlane()
    {
        Planes.Clear();
        CanvasRoot = null;
    }

    private UIBase OpenPlane(UIType uiType)
    {
        UIBase plane;
        if (Planes.TryGetValue(uiType, out plane) && plane != null)
            return plane;

        string path = "UI/" + uiType;
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            Debug.LogError("面板资源不存在: " + path);
            return null;
        }
        GameObject go = Object.Instantiate(prefab, GetCanvas());
        plane = go.GetComponent<UIBase>();
        if (plane == null)
        {
            Debug.LogError("面板没有UIBase: " + path);
            Object.Destroy(go);
            return null;
        }
        plane.Init(this);
        Planes[uiType] = plane;
        return plane;
    }

    /// <summary>
    /// The scene's canvas, or a new screen-space canvas when the scene has none. It carries the
    /// ScreenShotHidTool that the panels look for in their parents.
    /// </summary>
    private Transform GetCanvas()
    {
        if (CanvasRoot == null)
        {
            Canvas canvas = Object.FindObjectOfType<Canvas>();
            if (canvas == null)
            {
                GameObject go = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
                canvas = go.GetComponent<Canvas>();
                canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            }
            if (canvas.GetComponent<ScreenShotHidTool>() == null)
            {
                canvas.gameObject.AddComponent<ScreenShotHidTool>();
            }
            CanvasRoot = canvas.transform;
        }
        return CanvasRoot;
    }
}
