using UnityEngine;

/// <summary>
/// 课件资源管理
/// The asset bundles of the current lesson, set by LoadManager: scene, prefabs, sounds and
/// textures. Assets are looked up by name in the matching bundle.
/// </summary>
public static class ResourcesManager
{
    public static AssetBundle SceneAB;
    public static AssetBundle GameObjectAB;
    public static AssetBundle SoundAB;
    public static AssetBundle TextrueAB;

    /// <summary>
    /// Loads a sound (isSound) or a texture by its file name with extension, e.g. "Cao_Grow.mp3";
    /// null when the bundle is missing or lacks it.
    /// </summary>
    public static T LoadItem<T>(string name, bool isSound) where T : Object
    {
        AssetBundle bundle = isSound ? SoundAB : TextrueAB;
        if (bundle == null)
            return null;
        return bundle.LoadAsset<T>(name);
    }

    /// <summary>
    /// Creates an instance of the named prefab; null when the bundle is missing or lacks it.
    /// </summary>
    public static GameObject CreateGameObject(string name)
    {
        if (GameObjectAB == null)
        {
            Debug.LogError("没有加载GameObject资源: " + name);
            return null;
        }
        GameObject prefab = GameObjectAB.LoadAsset<GameObject>(name);
        if (prefab == null)
        {
            Debug.LogError("GameObject资源不存在: " + name);
            return null;
        }
        return Object.Instantiate(prefab);
    }

    /// <summary>
    /// Unloads the bundles, keeping the objects already loaded from them.
    /// </summary>
    public static void Clear()
    {
        if (SceneAB != null)
            SceneAB.Unload(false);
        if (GameObjectAB != null)
            GameObjectAB.Unload(false);
        if (SoundAB != null)
            SoundAB.Unload(false);
        if (TextrueAB != null)
            TextrueAB.Unload(false);
        SceneAB = null;
        GameObjectAB = null;
        SoundAB = null;
        TextrueAB = null;
    }
}
