/*
 * Copies prefabs and walks child transforms. The layered overload instantiates through the plain
 * one, then SetLayer recurses so the copy and every descendant take the same layer.
 */
using UnityEngine;

/// <summary>
/// 物体的实例化与子物体工具
/// </summary>
public static class GameObjectUtil
{
    /// <summary>
    /// 实例化预设(连同子物体)，返回副本的Transform
    /// </summary>
    public static Transform InstantiateObject(Transform prefab)
    {
        return Object.Instantiate(prefab.gameObject).transform;
    }

    /// <summary>
    /// 实例化预设，并把副本和它所有的子物体放到指定层
    /// </summary>
    public static Transform InstantiateObject(Transform prefab, LayerMaskEnum layer)
    {
        Transform copy = InstantiateObject(prefab);
        // The LayerMaskEnum value is cast straight to the int layer number that Unity uses.
        SetLayer(copy, (int)layer);
        return copy;
    }

    static void SetLayer(Transform trans, int layer)
    {
        trans.gameObject.layer = layer;
        // Iterating a Transform yields only its direct children, so the recursion reaches the
        // deeper ones.
        foreach (Transform child in trans)
        {
            SetLayer(child, layer);
        }
    }

    /// <summary>
    /// 直接子物体，按顺序(不含自身)
    /// </summary>
    public static Transform[] GetChildren(Transform parent)
    {
        // A parent with no children gives an empty array.
        Transform[] children = new Transform[parent.childCount];
        for (int i = 0; i < children.Length; i++)
        {
            children[i] = parent.GetChild(i);
        }
        return children;
    }
}
