/*
 * Base component for courseware objects that the IteManager collects from a hierarchy. Awake
 * caches the first Animator found on the object or its children. ShowItem changes visibility,
 * calling the OnShow hook before changing the active state. After a coroutine step,
 * SetScreenHelperPos passes touchTarget to the IteManager, which creates a helper-target object
 * when it is not null.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 物体基类
/// </summary>
public abstract class Item : MonoBehaviour
{
    /// <summary>
    /// 动画控制器
    /// </summary>
    protected Animator Animator;

    /// <summary>
    /// 表示该物品的类型
    /// </summary>
    [Header("物品类型")]
    public ButtonType ButtonType;

    /// <summary>
    /// 新手手指提示Target
    /// </summary>
    [Header("屏幕上的小手提示，主要是点击手势跟随的目标，可为空")]
    public Transform touchTarget;
 
    /// <summary>
    /// The toggled visibility state. The parameterless ShowItem flips it and OnReset clears it;
    /// ShowItem(bool) leaves it unchanged.
    /// </summary>
    protected bool show;
    protected virtual void Awake()
    {
        Animator = GetComponentInChildren<Animator>();
    }

    /// <summary>
    /// 显示物体，调用子类的响应方法
    /// </summary>
    /// <param name="show"></param>
    public virtual void ShowItem(bool show)
    {
        // Subclasses react before the object is activated or deactivated. SetActive is called only
        // when the state actually changes.
        OnShow(show);
        if (gameObject.activeSelf != show)
            gameObject.SetActive( show);
    }

    public virtual bool ShowItem()
    {
        // Flips the stored state and returns the new value; the first call on a fresh item shows
        // it.
        show = !show;
        OnShow(show);
        if (gameObject.activeSelf != show)
            gameObject.SetActive( show);
        return show;
    }

    protected virtual void OnShow(bool show)
    {
    }

    /// <summary>
    /// 修改动画
    /// </summary>
    /// <param name="type"></param>
    public virtual void ChangeType(AnimatorType type)
    {
    }

    #region Reset
    /// <summary>
    /// 场景初使化
    /// </summary>
    public virtual void OnReset()
    {
        show = false;
    }
    #endregion

    /// <summary>
    /// 注册新手提示
    /// </summary>
    /// <param name="iteManager"></param>
    public virtual void SetScreenHelperPos(IteManager iteManager)
    {
        StartCoroutine(InitHelpTarget(iteManager));
    }

    IEnumerator InitHelpTarget(IteManager iteManager)
    {
        //要等待所有的相机萨写完才能用
        yield return 2;
        // yield return 2 waits a single frame, as any plain value does in a Unity coroutine,
        // before the target is passed on.
        iteManager.InitTarget(touchTarget);
    }
}
