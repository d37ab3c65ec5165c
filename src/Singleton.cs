/*
 * The first read of Instance caches an existing T from the scene; if there is none, it creates a
 * persistent GameObject carrying a new T.
 */
using UnityEngine;

/// <summary>
/// 单例基类。Instance取场景中已有的T；没有时新建一个跨场景保留的物体并挂上T
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            // A destroyed Unity object compares equal to null, so it is looked up again.
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
            }
            return instance;
        }
    }
}
