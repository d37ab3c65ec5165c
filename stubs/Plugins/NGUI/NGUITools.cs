// Stand-in for NGUI's NGUITools: adding a child GameObject.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// A new empty GameObject under parent, at the parent's origin with no rotation and unit scale,
    /// on the parent's layer.
    /// </summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.SetParent(parent.transform);
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }
}
