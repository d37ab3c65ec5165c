using UnityEngine;

/// <summary>
/// 物体管理者，各个课件继承，管理课件的各种物品
/// </summary>
public abstract class IteManager
{
    /// <summary>
    /// 课件内的可碰撞的物品
    /// </summary>
    protected Item[] Items;

    public IteManager(Transform lookat)
    {
        // Items are collected once, at construction, including inactive children; items added
        // later are not included.
        Items = lookat.GetComponentsInChildren<Item>();
    }
    
    /// <summary>
    /// 管理单击事件
    /// </summary>
    /// <param name="buttonType"></param>
    public virtual void OnButtonClick(ButtonType buttonType)
    { 
        foreach (var ite in Items)
        {

        }
    }

    /// <summary>
    /// 管理碰撞，点击事件
    /// </summary>
    /// <param name="isClick">来自射线检测，是否进行了点击操作，如果进行了点击，物体也不是可交互物体，isClick=false</param>
    public virtual void OnItemClick(bool isClick,RaycastHit raycastHit)
    {
    }

    /// <summary>
    /// 初使化目标点
    /// </summary>
    /// <param name="target"></param>
    public void InitTarget(Transform target)
    {
        //设置新手提示点
        if (target != null)
        {
            // A new GameObject is created on every call with a non-null target, and none is
            // removed here.
            GameObject go = new GameObject("SetHelperTarget");
            go.AddComponent<SetHelperTarget>().HelperTarget(target);
        }
    }

    /// <summary>
    /// 获取一个类型的组件
    /// Transform 下的所有物体必须存在该组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="transform"></param>
    /// <returns></returns>
    protected T[] GetComponent<T>(Transform transform) where T :MonoBehaviour
    {
        int count = transform.childCount;
        T[] items = new T[count];
        for (int i = 0; i < count; i++)
        {
            // A child without T leaves a null entry, so the returned array always has childCount
            // slots.
            items[i] = transform.GetChild(i).GetComponent<T>();
        }

        return items;
    }

    /// <summary>
    /// 场景重置
    /// </summary>
    public virtual void OnReSet()
    {
        foreach (var ite in Items)
        {

        }
    }

    /// <summary>
    /// 课件注销，主要用于清理缓存
    /// </summary>
    public virtual void OnDestroy()
    {
        // Afterwards Items is null, and the base OnButtonClick and OnReSet would throw if called
        // on this instance.
        Items = null;
    }
}
