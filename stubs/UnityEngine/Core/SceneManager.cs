// Stand-in for Unity's SceneManager: loading a scene destroys the current scene's objects (not DontDestroyOnLoad) and builds the registered one.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal SceneData data;

        public string name { get { return data == null ? null : data.name; } }
        public string path { get { return data == null ? null : data.path; } }
        public int buildIndex { get { return data == null ? -1 : data.buildIndex; } }
        public bool isLoaded { get { return data != null && data.loaded; } }
        public int handle { get { return data == null ? 0 : data.handle; } }
        public int rootCount { get { return GetRootGameObjects().Length; } }

        public bool IsValid()
        {
            return data != null;
        }

        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in Host.LiveObjects())
                if (go.transform.parent == null && go.ownScene.data == data)
                    roots.Add(go);
            return roots.ToArray();
        }

        public static bool operator ==(Scene a, Scene b) { return a.data == b.data; }
        public static bool operator !=(Scene a, Scene b) { return a.data != b.data; }
        public override bool Equals(object other) { return other is Scene s && s.data == data; }
        public override int GetHashCode() { return data == null ? 0 : data.handle; }
    }

    internal class SceneData
    {
        static int nextHandle;
        public readonly int handle = ++nextHandle;
        public string name;
        public string path;
        public int buildIndex = -1;
        public bool loaded;
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        static Scene active = NewScene("Untitled", -1);
        internal static readonly Scene DontDestroyScene = NewScene("DontDestroyOnLoad", -1);
        static readonly List<(object key, AsyncOperation op)> pending = new List<(object, AsyncOperation)>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        /// <summary>
        /// This is fixed at 1 here; Unity counts every loaded scene.
        /// </summary>
        public static int sceneCount { get { return 1; } }
        public static int sceneCountInBuildSettings { get { return Host.scenes.Count; } }

        static Scene NewScene(string name, int index)
        {
            return new Scene { data = new SceneData { name = name, path = name, buildIndex = index, loaded = true } };
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static bool SetActiveScene(Scene scene)
        {
            active = scene;
            // This always returns true and sets the scene here; Unity returns false and changes
            // nothing for a scene that is invalid or not loaded.
            return true;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            pending.Add((sceneBuildIndex, new AsyncOperation()));
        }

        public static void LoadScene(string sceneName)
        {
            pending.Add((sceneName, new AsyncOperation()));
        }

        /// <summary>
        /// The mode is ignored, so an Additive load replaces the current scene as Single does;
        /// Unity keeps the current scene loaded.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(sceneBuildIndex); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation();
            pending.Add((sceneBuildIndex, op));
            return op;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            pending.Add((sceneName, op));
            return op;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return LoadSceneAsync(sceneName); }

        internal static void RunPendingLoads()
        {
            while (pending.Count > 0)
            {
                var (key, op) = pending[0];
                pending.RemoveAt(0);
                if (key is int index)
                    LoadNow(index, null);
                else
                    LoadNow(-1, (string)key);
                op.Complete();
            }
        }

        /// <summary>Finds the registered scene by build index, name or path, unloads the active scene and builds it.</summary>
        internal static void LoadNow(int buildIndex, string nameOrPath)
        {
            string name = nameOrPath;
            Action build = null;
            if (nameOrPath == null)
            {
                if (Host.scenes.TryGetValue(buildIndex, out var entry))
                {
                    name = entry.name;
                    build = entry.build;
                }
                else
                    name = "Scene" + buildIndex;
            }
            else
            {
                string shortName = Path.GetFileNameWithoutExtension(nameOrPath);
                foreach (var pair in Host.scenes)
                    if (pair.Value.name == nameOrPath || pair.Value.name == shortName
                        || Path.GetFileNameWithoutExtension(pair.Value.name) == shortName)
                    {
                        buildIndex = pair.Key;
                        name = pair.Value.name;
                        build = pair.Value.build;
                        break;
                    }
                if (build == null)
                    Debug.Log("Scene '" + nameOrPath + "' is not registered; an empty scene is loaded.");
            }

            Scene old = active;
            foreach (GameObject root in old.GetRootGameObjects())
                Object.DestroyNow(root);
            old.data.loaded = false;
            sceneUnloaded?.Invoke(old);

            active = NewScene(Path.GetFileNameWithoutExtension(name), buildIndex);
            active.data.path = name;
            Time.SceneLoaded();
            if (build != null)
            {
                Host.SuspendLifecycle();
                try
                {
                    build();
                }
                finally
                {
                    Host.ResumeLifecycle();
                }
                foreach (GameObject go in Host.LiveObjects())
                    if (go.scene == active)
                        foreach (Component c in go.components)
                            Object.FillSerialized(c);
                foreach (GameObject root in active.GetRootGameObjects())
                    root.RefreshActivation();
            }
            // This always reports Single, even for a load that was requested as Additive.
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            pending.Clear();
            active = NewScene("Untitled", -1);
            sceneLoaded = null;
            sceneUnloaded = null;
        }
    }
}
