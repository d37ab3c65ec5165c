/*
 * Caches assets from Resources under a caller-chosen key and tracks the monsters and effects it
 * spawns. GetPrefab, GetAudioClip and GetTexture look up their dictionary by uname and, on a miss,
 * load from path and store the result under that key. GetAudioClip by id first resolves the id
 * through ConfigContext to a name and asset path. CreateMonster and CreateEffect instantiate a
 * cached prefab and add the result to monsterList or effectList; DestroyEffect removes and
 * destroys one effect, while CleanPool only empties both lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Awake runs Init once, when the instance is created, so the caches and lists are never null.
/// </summary>
public class ResourceManager : Singleton<ResourceManager>
{
    /// <summary>
    /// Keyed by uname, not path: a later call with the same uname but another path gets the asset
    /// first cached.
    /// </summary>
    private Dictionary<string, GameObject> prefabDic;
    private Dictionary<string, AudioClip> soundDic;
    private Dictionary<string, Texture> textureDic;

    public List<GameObject> monsterList;
    public List<DestroySelf> effectList;

    public ResourceManager()
    { }

    void Awake()
    {
        Init();
    }

    public void Init()
    {
        prefabDic = new Dictionary<string, GameObject>();
        soundDic = new Dictionary<string, AudioClip>();
        textureDic = new Dictionary<string, Texture>();

        monsterList = new List<GameObject>();
        effectList = new List<DestroySelf>();
    }

    public void AddPrefab(string uname, GameObject prefab)
    {
        if (prefab == null)
        {
            Debug.Log("prefab is null!!! name = " + uname);
        }
        if (this.prefabDic.ContainsKey(uname))
        {
            // A repeated key overwrites the stored prefab rather than throwing as Dictionary.Add
            // would.
            this.prefabDic[uname] = prefab;
        }
        else
        {
            this.prefabDic.Add(uname, prefab);
        }
    }

    public GameObject GetPrefab(string uname, string path)
    {
        try
        {
            GameObject gameObject;
            // A missing key leaves gameObject null, so both an absent key and a cached null
            // trigger a fresh load.
            this.prefabDic.TryGetValue(uname, out gameObject);
            if (gameObject == null)
            {
                gameObject = this.GetPrefab(path);
                // A failed load is stored too, as null, and is retried on the next request.
                this.AddPrefab(uname, gameObject);
            }
            return gameObject;
        }
        catch (Exception ex)
        {
            // Any exception is logged and gives null.
            Debug.LogException(ex);
            return null;
        }
    }

    private GameObject GetPrefab(string path)
    {
        GameObject original = Resources.Load(path, typeof(GameObject)) as GameObject;
        if (original == null)
        {
            Debug.LogWarning("can not find the prefab asset in " + path);
            return null;
        }
        return original;
    }

    public AudioClip GetAudioClip(int id)
    {
        DescriptionModel model = ConfigContext.Instance.GetDescriptionModelFromSid(id);
        if (model == null)
        { return null; }
        // The model's name becomes the cache key and its asset field the Resources path.
        return GetAudioClip(model.name, model.asset);
    }

    public AudioClip GetAudioClipByName(string name)
    {
        return null;
    }

    public AudioClip GetAudioClip(string uname, string path)
    {
        try
        {
            AudioClip audioClip;
            this.soundDic.TryGetValue(uname, out audioClip);
            if (audioClip == null)
            {
                audioClip = this.LoadAudioClip(path);
                this.AddAudioClip(uname, audioClip);
            }
            return audioClip;
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
            return null;
        }
    }

    private AudioClip LoadAudioClip(string path)
    {
        AudioClip audioClip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
        if (audioClip == null)
        {
            Debug.LogWarning("can not find the audio asset in " + path);
            return null;
        }
        return audioClip;
    }

    private void AddAudioClip(string uname, AudioClip clip)
    {
        if (clip == null)
        {
            Debug.Log("clip is null!!! name = " + uname);
        }

        if (this.soundDic.ContainsKey(uname))
        {
            this.soundDic[uname] = clip;
        }
        else
        {
            this.soundDic.Add(uname, clip);
        }
    }

    public Texture GetTexture(string uname, string path)
    {
        try
        {
            Texture texture;
            this.textureDic.TryGetValue(uname, out texture);
            if (texture == null)
            {
                texture = this.LoadTexture(path);
                // Unlike prefabs and clips, a null texture is stored here without a log message.
                this.AddTexture(uname, texture);
            }
            return texture;
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
            return null;
        }
    }

    private Texture LoadTexture(string path)
    {
        Texture texture = Resources.Load(path, typeof(Texture)) as Texture;
        if (texture == null)
        {
            Debug.LogWarning("can not find the texture asset in " + path);
            return null;
        }
        return texture;
    }

    private void AddTexture(string uname, Texture texture)
    {
        if (this.textureDic.ContainsKey(uname))
        {
            this.textureDic[uname] = texture;
        }
        else
        {
            this.textureDic.Add(uname, texture);
        }
    }

    public GameObject CreateMonster(string uname, string path)
    {
        GameObject go = this.GetPrefab(uname, path);
        Transform transform = null;
        if (go != null)
        {
            transform = GameObjectUtil.InstantiateObject(go.transform);
            // The clone takes the cache key as its name, so spawned monsters can be found by that
            // name.
            transform.name = uname;
            this.monsterList.Add(transform.gameObject);
        }
        return transform != null ? transform.gameObject : null;
    }

    public void DestroyEffect(DestroySelf ds)
    {
        if (ds != null)
        {
            // Cancelled before Destroy so the component's own timed disposal cannot act on an
            // object already removed.
            ds.CancelDisposeInvoke();
            this.effectList.Remove(ds);
            UnityEngine.Object.Destroy(ds.gameObject);
        }
    }

    public DestroySelf CreateEffect(string uname, string path)
    {
        GameObject go = this.GetPrefab(uname, path);
        DestroySelf destroySelf = null;
        if (go != null)
        {
            Transform transform = GameObjectUtil.InstantiateObject(go.transform);
            // Ensures every returned effect has a DestroySelf, adding one when the prefab lacks
            // it.
            destroySelf = transform.GetComponent<DestroySelf>();
            if (destroySelf == null)
            {
                destroySelf = transform.gameObject.AddComponent<DestroySelf>();
            }
            this.effectList.Add(destroySelf);
            transform.gameObject.name = uname;
        }
        return destroySelf;
    }

    public void CleanPool()
    {
        // Only empties the lists; the spawned objects stay in the scene and the asset caches are
        // kept.
        this.monsterList.Clear();
        this.effectList.Clear();
    }
}
