/*
 * Builds the NGUI-based UI hierarchy and manages its windows. Init instantiates the root prefab,
 * finds its camera and its normal, effect and alert roots, and creates the window registry, so it
 * must run before any other method that uses these. openWindow returns a registered PanelBase by
 * window name, showing it if hidden, or else loads its prefab from Resources, parents it under the
 * matching root, shows it and registers it. The other methods hide, destroy, refresh or unregister
 * windows, either through that registry or by finding children of UIScaleRoot by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UiController : Singleton<UiController>
{
    private const float UIANIMSPEED = 0.6f;

    //UIRoot的根节点
    public UIRoot NGUIroot;
    public Camera d2Camera;
    public GameObject UIScaleRoot;
    public GameObject UIEffectRoot;
    public GameObject UIAlertRoot;

    //保存所有打开过的窗口
    public Dictionary<string, PanelBase> allWindowDic;

    //界面显示比例
    public float screenWH;
    public float screenScaleY;
    public float screenScaleX;

    public const int HIDELAYER = 14;
    public const int UILAYER = 5;//UI层的下标值

    //UI的预设保存路径
    readonly string uiPath = "UI/";

    private bool _isLoading = false;
    /// <summary>
    /// Setting the value first passes it to OpenLoadingRotat, where only false has an effect: it
    /// hides LoadingRotatPanel.
    /// </summary>
    public bool isLoading{
        set{
            OpenLoadingRotat(value);
            _isLoading = value;
        }
        get{
            return _isLoading;
        }
    }

    private bool _isLoadingBG = false;
#pragma warning disable 414
    /// <summary>
    /// Unlike isLoading, this setter calls OpenLoadingBg only when the value changes, and a false
    /// value hides the same LoadingRotatPanel.
    /// </summary>
    public bool isLoadingBG
    {
        set
        {
            if(_isLoadingBG != value)
            {
                _isLoadingBG = value;
                OpenLoadingBg(_isLoadingBG);
            }

        }
        get
        {
            return _isLoadingBG;
        }
    }
#pragma warning restore 414

    IEnumerator screenSet()
    {
        Debug.Log("screenSet");
        yield return new WaitForSeconds(0.1f);
        setScreenDPI();
    }
    public void showLoading()
    {
    }
    public void hideLoading()
    {
    }
    public void openMask()
    {
        // The mask is registered under maskWindow, so repeated calls reuse the same panel.
        openWindow("maskWindow", null);
    }

    public void closeMask()
    {
        // Hides the mask by finding the child named maskWindow(Clone) under UIScaleRoot rather
        // than through the registry.
        hideWindowByName("maskWindow");
    }

    public void initNewPlayerGuideLayer()
    {
        GameObject guideRoot = UIScaleRoot.transform.Find("guideLayer").gameObject;
        guideRoot.SetActive(true);
    }

    public float getAnimSpeed()
    {
        return UIANIMSPEED;
    }
    public void Init()
    {
        GameObject tempUI = null;
        GameObject uiControllerPrefab = Resources.Load("Base/UIController") as GameObject;
        tempUI = GameObjectUtil.InstantiateObject(uiControllerPrefab.transform, LayerMaskEnum.UI).gameObject;
        uiControllerPrefab = null;
        tempUI.name = "UIController";
        tempUI.transform.localPosition = new Vector3(10000, 0, 0);
        NGUIroot = tempUI.GetComponent<UIRoot>();

        DontDestroyOnLoad(tempUI);

        // These child paths must exist in the prefab; Find returns null otherwise, and reading
        // .gameObject throws.
        UIScaleRoot = tempUI.transform.Find("UICamera/UIScaleRoot").gameObject;
        UIEffectRoot = UIScaleRoot.transform.Find("UIEffectRoot").gameObject;
        UIAlertRoot = UIScaleRoot.transform.Find("AlertPanelRoot").gameObject;

        d2Camera = tempUI.transform.Find("UICamera").GetComponent<Camera>();


        allWindowDic = new Dictionary<string, PanelBase>();

        // The screen adjustment runs through a coroutine on GameManager.Instance, so manualHeight
        // is set 0.1 seconds after Init returns.
        GameManager.Instance.StartCoroutine(screenSet());
        Debug.Log("Ui init");
    }

    public Vector3 objToUIscaleRootPosition(Transform obj)
    {
        if (UIScaleRoot == null)
        {
            return Vector3.zero;
        }
        // Converts the object's world position into UIScaleRoot's local space, or returns zero if
        // the root is not set yet.
        return UIScaleRoot.transform.worldToLocalMatrix.MultiplyPoint3x4(obj.position);
    }

    public void setScreenDPI()
    {
        int DPIW = 1920;//以 1920x1080 分辨率为标准

        int DPIH = 1080;

        // With the 1920x1080 reference, a 1920x1200 screen has ratio 0.625, which is at least
        // 0.5625, so manualHeight becomes round(1920 / 1920 * 1200) = 1200. A 2340x1080 screen has
        // ratio 0.46, so manualHeight stays 1080.
        if(NGUIroot != null)
        {
            if ((Screen.height+0.0f) / Screen.width >= ((DPIH + 0.0f) / DPIW))//px 当宽度匹配的时候，根据宽度和dpi标准 计算出适配后的高度，手机高度
            {
                NGUIroot.manualHeight = Mathf.RoundToInt(((System.Convert.ToSingle(DPIW)) / Screen.width) * Screen.height);
            }
            else     // 当宽度不匹配，即机型长宽比 大于我们的标准的时候，此时以高成标准适配。
            {
                NGUIroot.manualHeight = DPIH;
            }
        }

    }



    /// <summary>
    /// 删除某个界面
    /// </summary>
    /// <param name="winName"></param>
    public void destoryWindowByName(string winName)
    {
        // Looks up the exact child name, while hideWindowByName appends (Clone). The window stays
        // in allWindowDic, so removeWindow is needed to unregister it.
        Transform target = UIScaleRoot.transform.Find(winName);
        if (target == null)
        {
            return;
        }
        Destroy(target.gameObject);
    }

    public void destoryWindowByNameImediate(string winName)
    {
        Transform target = UIScaleRoot.transform.Find(winName);
        if (target == null)
        {
            return;
        }
        // Destroys the object within the current call instead of at the end of the frame as
        // Destroy does.
        DestroyImmediate(target.gameObject);
    }

    /// <summary>
    /// 隐藏某个界面
    /// </summary>
    /// <param name="winName"></param>
    public void hideWindowByName(string winName)
    {
        // The child is expected to be named winName plus (Clone). A missing child or a missing
        // PanelBase returns without effect.
        Transform target = UIScaleRoot.transform.Find(winName + "(Clone)");
        if (target == null)
        {
            return;
        }
        PanelBase user = target.gameObject.GetComponent<PanelBase>();
        if (user == null)
        {
            return;
        }
        user.hideWindow();
    }


    /// <summary>
    /// 藏所有打开过的窗口
    /// </summary>
    public void HidAllWindow()
    {
        // Only registered windows are hidden, and they stay registered.
        foreach (KeyValuePair<string, PanelBase> kvp in allWindowDic)
        {
            kvp.Value.hideWindow();
        }
    }




    public Transform GetWindowByName(string name)
    {
        Transform trans = UIScaleRoot.transform.Find(name);
        return trans;
    }

    public bool isWindowActive(string winName)
    {
        // Returns true only for a registered window whose object is active in the hierarchy, which
        // also requires its parents to be active.
        if (IsWindowExist(winName))
        {
            PanelBase user = allWindowDic[winName];
            if (user != null && user.gameObject.activeInHierarchy == true)
            {
                return true;
            }
        }
        return false;
    }


    bool IsWindowExist(string winName)
    {
        return allWindowDic.ContainsKey(winName);
    }

    /// <summary>
    /// 创建界面面板
    /// </summary>
    /// <param name="uname">预设名称</param>
    /// <param name="type">界面类型</param>
    /// <returns></returns>
    PanelBase CreateUIPanel(string uname, WindowType type = WindowType.Normal)
    {
        // Loads the prefab from UI/<name>/<name>, for example UI/taskWindow/taskWindow. For a type
        // other than Normal or Alert, no parent is assigned here.
        GameObject anUiobject = Resources.Load(uiPath + uname + "/" + uname) as GameObject;
        GameObject tempUI = GameObjectUtil.InstantiateObject(anUiobject.transform, LayerMaskEnum.UI).gameObject;
        anUiobject = null;
        if (type == WindowType.Normal)
        {
            tempUI.transform.parent = UIScaleRoot.transform;
        }
        else if (type == WindowType.Alert)
        {
            tempUI.transform.parent = UIAlertRoot.transform;

        }


        // The local transform is reset after reparenting, so the panel sits at its root's origin
        // at unit scale.
        tempUI.transform.localPosition = Vector3.zero;
        tempUI.transform.localRotation = Quaternion.identity;
        tempUI.transform.localScale = Vector3.one;
        PanelBase panel = tempUI.GetComponent<PanelBase>();
        return panel;

    }

    public PanelBase openWindow(string perfabName, PanelBase fatherWindow = null)
    {
        return openWindow(perfabName, perfabName, WindowType.Normal, fatherWindow);
    }

    public PanelBase openWindow(string perfabName, WindowType type, PanelBase fatherWindow = null)
    {
        return openWindow(perfabName, perfabName, type, fatherWindow);
    }
    /// <summary>
    /// 打开一个界面
    /// </summary>
    /// <param name="windowName">界面名字，比如wujiangWindow，任务窗口taskWindow</param>
    /// <param name="perfabName">预设名称，比如taskWindow</param>
    /// <param name="type">类型，Normal窗口</param>
    /// <returns>返回窗口脚本</returns>
    public PanelBase openWindow(string windowName, string perfabName, WindowType type, PanelBase fatherWindow = null)
    {

        PanelBase panel;
        // The registry key is windowName, not the prefab name, so one prefab can be opened as
        // several windows under different names.
        if (IsWindowExist(windowName))
        {
            panel = allWindowDic[windowName];
            if (panel.gameObject.activeInHierarchy == false)
            {
                panel.showWindow();
            }

        }
        else
        {
            panel = CreateUIPanel(perfabName, type);
            if (panel == null)
            {
                Debug.LogError("无法创建窗口：" + perfabName);
                return null;
            }

            // A new window has its endPosition scaled by screenScaleX and screenScaleY before it
            // is moved there.
            if (panel.isNewWindow())
            {
                panel.endPosition = new Vector2(panel.endPosition.x * screenScaleX, panel.endPosition.y * screenScaleY);
                panel.changePosition(panel.endPosition);
            }
            panel.myWindowName = windowName;
            panel.showWindow();
            allWindowDic.Add(windowName, panel);

        }

        // The father window is set on every call, including reuse, and a null argument is passed
        // through as it is.
        panel.setFatherWindow(fatherWindow);
        return panel;
    }

    public void addNewWindow(PanelBase new_Window)
    {
        if (allWindowDic == null)
        {
            return;
        }

        // A name that is already registered is ignored, so the first panel is kept.
        if (allWindowDic.ContainsKey(new_Window.myWindowName) == true)
        {
            return;
        }

        allWindowDic.Add(new_Window.myWindowName, new_Window);
    }

    public void removeAllEffect()
    {
        // Destroy takes effect at the end of the frame, so the child list does not change while it
        // is being iterated.
        foreach (Transform trans in UIEffectRoot.transform)
        {
            Destroy(trans.gameObject);
        }
    }
    /// <summary>
    /// 删除所有已经加载过的面板
    /// </summary>
    public void removeAllWindow(bool deleteLoading)
    {
        // Destroys every registered window and then clears the registry; children under
        // UIScaleRoot that were never registered are left alone.
        foreach (KeyValuePair<string, PanelBase> kvp in allWindowDic)
        {

            Destroy(kvp.Value.gameObject);

        }
        allWindowDic.Clear();
    }

    public void removeWindow(PanelBase new_Window)
    {
        // Only unregisters the window; its object is neither destroyed nor hidden.
        if (allWindowDic != null && IsWindowExist(new_Window.myWindowName) == true)
        {
            allWindowDic.Remove(new_Window.myWindowName);
        }
    }


    public void RefreshAllWindow()
    {
        foreach (KeyValuePair<string, PanelBase> kvp in allWindowDic)
        {
            // Calls refreshUI on every registered panel, including hidden ones.
            kvp.Value.refreshUI();
        }
    }

    public void OpenLoadingRotat(bool isShow)
    {
        if (isShow)
        {

        }else {
            hideWindowByName("LoadingRotatPanel");
        }
    }

    void OpenLoadingBg(bool isShow)
    {
        if (isShow)
        {

        }else {
            hideWindowByName("LoadingRotatPanel");
        }
    }

    public void HideWindowCheck()
    {
    }
}
