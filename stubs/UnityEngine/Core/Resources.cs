// Stand-in for Unity's Resources and AssetBundle: assets come from what the host registered; unregistered art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (Host.resources.TryGetValue(path, out Object asset) && !Object.IsNull(asset))
            {
                if (systemTypeInstance.IsInstanceOfType(asset))
                    return asset;
                if (asset is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance))
                    return go.GetComponent(systemTypeInstance);
                return null;
            }
            // A path that is not registered gives a blank placeholder here when Host.Placeholders
            // is set; Unity returns null.
            return Placeholder(path, systemTypeInstance);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> result = new List<T>();
            // Any key that starts with the path matches, including sibling names that share the
            // prefix; Unity loads the contents of the named folder.
            foreach (var pair in Host.resources)
                if (pair.Key.StartsWith(path, StringComparison.OrdinalIgnoreCase) && pair.Value is T t)
                    result.Add(t);
            return result.ToArray();
        }

        /// <summary>
        /// The body is empty, so nothing is unloaded; Unity frees the asset's memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }

        /// <summary>A blank asset named after the path, for art types; null for anything else.</summary>
        internal static Object Placeholder(string path, Type type)
        {
            if (!Host.Placeholders)
                return null;
            string key = type.Name + ":" + path;
            if (placeholders.TryGetValue(key, out Object cached))
                return cached;
            Object made = null;
            string name = Path.GetFileName(path);
            if (type == typeof(AudioClip))
                made = AudioClip.Create(name, 44100, 1, 44100, false);
            else if (type == typeof(Sprite))
                made = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
            else if (type == typeof(Texture2D) || type == typeof(Texture))
                made = new Texture2D(4, 4);
            else if (type == typeof(Material))
                made = new Material(Shader.Find("Standard"));
            else if (type == typeof(TextAsset))
                made = new TextAsset(string.Empty);
            if (made == null)
                return null;
            made.name = name;
            placeholders[key] = made;
            return made;
        }
    }

    public class AssetBundle : Object
    {
        readonly string[] scenePaths;
        readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        internal AssetBundle(string[] scenePaths, IDictionary<string, Object> assets)
        {
            this.scenePaths = scenePaths;
            if (assets != null)
                foreach (var pair in assets)
                    this.assets[pair.Key] = pair.Value;
        }

        public bool isStreamedSceneAssetBundle
        {
            get { return scenePaths.Length > 0; }
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            AssetBundleCreateRequest request = new AssetBundleCreateRequest();
            request.assetBundle = LoadFromFile(path);
            request.Complete();
            return request;
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (Host.bundles.TryGetValue(Path.GetFullPath(path), out AssetBundle bundle) && File.Exists(path))
            {
                bundle.destroyed = false;
                return bundle;
            }
            Debug.LogError("Unable to open archive file: " + path);
            return null;
        }

        public string[] GetAllScenePaths()
        {
            return (string[])scenePaths.Clone();
        }

        public string[] GetAllAssetNames()
        {
            return new List<string>(assets.Keys).ToArray();
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        public Object LoadAsset(string name)
        {
            return Find(name);
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return Find(name) as T;
        }

        public Object LoadAsset(string name, Type type)
        {
            Object o = Find(name);
            return o != null && type.IsInstanceOfType(o) ? o : null;
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
        {
            AssetBundleRequest request = new AssetBundleRequest();
            request.asset = LoadAsset<T>(name);
            request.Complete();
            return request;
        }

        Object Find(string name)
        {
            if (destroyed)
                return null;
            if (assets.TryGetValue(name, out Object o))
                return o;
            string bare = Path.GetFileNameWithoutExtension(name);
            foreach (var pair in assets)
                if (string.Equals(Path.GetFileNameWithoutExtension(pair.Key), bare, StringComparison.OrdinalIgnoreCase)
                    && (Path.GetExtension(name).Length == 0 || Path.GetExtension(pair.Key).Length == 0))
                    return pair.Value;
            return null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            // This only marks the bundle as unloaded, whatever the argument; Unity, given true,
            // also destroys the objects loaded from the bundle.
            destroyed = true;
        }

        public static void UnloadAllAssetBundles(bool unloadAllObjects)
        {
            foreach (AssetBundle b in Host.bundles.Values)
                b.destroyed = true;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
