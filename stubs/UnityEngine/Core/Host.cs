// Stand-in-only API for the host part (example/ and tests): it does the Unity player's part, running frames of game time,
// holding the registered scenes, assets and bundles, and taking the input for the next frame. Unity has no such class.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object target, float due)> destroyQueue = new List<(Object, float)>();
        internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        internal static readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
        static int suspended;
        static int buildingAsset;

        /// <summary>Game time a frame takes, in seconds.</summary>
        public static float DeltaTime = 0.02f;

        /// <summary>When true (the default), Resources.Load gives a blank placeholder for art that nothing registered.</summary>
        public static bool Placeholders = true;

        /// <summary>Set by Application.Quit; RunFrames and RunSeconds stop when it is set.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Every message logged through Debug, with its level.</summary>
        public static readonly List<(LogType type, string message)> Logs = new List<(LogType, string)>();

        /// <summary>Raised for each message logged through Debug.</summary>
        public static event Action<LogType, string> LogMessage;

        internal static void Log(LogType type, string message)
        {
            Logs.Add((type, message));
            LogMessage?.Invoke(type, message);
        }

        // ---------------------------------------------------------------- registries

        /// <summary>Registers a scene under a build index and a name; build creates its objects.</summary>
        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            scenes[buildIndex] = (name, build);
        }

        /// <summary>Registers an asset (a prefab, clip, sprite, ...) under a Resources path.</summary>
        public static void RegisterResource(string path, Object asset)
        {
            resources[path] = asset;
        }

        /// <summary>Builds a prefab: objects made inside build are assets, which get no life cycle calls until instantiated.</summary>
        public static GameObject CreatePrefab(Func<GameObject> build)
        {
            buildingAsset++;
            try
            {
                return build();
            }
            finally
            {
                buildingAsset--;
            }
        }

        /// <summary>Builds a prefab and registers it under a Resources path.</summary>
        public static GameObject RegisterPrefab(string path, Func<GameObject> build)
        {
            GameObject prefab = CreatePrefab(build);
            RegisterResource(path, prefab);
            return prefab;
        }

        /// <summary>Registers an asset bundle under the file path it is loaded from.</summary>
        public static AssetBundle RegisterAssetBundle(string path, string[] scenePaths, IDictionary<string, Object> assets = null)
        {
            AssetBundle bundle = new AssetBundle(scenePaths ?? new string[0], assets);
            bundle.name = Path.GetFileName(path);
            bundles[Path.GetFullPath(path)] = bundle;
            return bundle;
        }

        internal static bool BuildingAsset
        {
            get { return buildingAsset > 0; }
        }

        internal static bool LifecycleSuspended
        {
            get { return suspended > 0; }
        }

        internal static void SuspendLifecycle()
        {
            suspended++;
        }

        internal static void ResumeLifecycle()
        {
            suspended--;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Unregister(GameObject go)
        {
            objects.Remove(go);
        }

        internal static List<GameObject> LiveObjects()
        {
            return objects.FindAll(o => !o.destroyed);
        }

        internal static void QueueDestroy(Object target, float delay)
        {
            destroyQueue.Add((target, Time.time + delay));
        }

        // ---------------------------------------------------------------- running

        /// <summary>Starts the player: loads build scene 0 at once.</summary>
        public static void Start()
        {
            SceneManager.LoadNow(0, null);
        }

        /// <summary>Runs frames of game time; stops early when the code quits.</summary>
        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++)
                Step();
        }

        /// <summary>Runs the frames that make up this many seconds of game time.</summary>
        public static void RunSeconds(float seconds)
        {
            RunFrames(Mathf.CeilToInt(seconds / DeltaTime - 1e-4f));
        }

        /// <summary>Runs frames until the condition holds or the seconds run out; returns whether it held.</summary>
        public static bool RunUntil(Func<bool> condition, float seconds = 10f)
        {
            float end = Time.time + seconds;
            while (!condition())
            {
                if (Time.time >= end || QuitRequested)
                    return false;
                Step();
            }
            return true;
        }

        /// <summary>One frame: input, Start, Update, Invoke, coroutines, engine parts, LateUpdate, end of frame.</summary>
        public static void Step()
        {
            Time.Advance(DeltaTime);
            Input.BeginFrame();

            bool again = true;
            while (again)
            {
                again = false;
                foreach (MonoBehaviour mb in Behaviours())
                    if (!mb.started && mb.isActiveAndEnabled)
                    {
                        mb.started = true;
                        mb.CallMagic("Start");
                        again = true;
                    }
            }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && mb.isActiveAndEnabled)
                    mb.CallMagic("Update");
            foreach (MonoBehaviour mb in Behaviours())
                if (!Object.IsNull(mb))
                    mb.RunInvokes();
            foreach (MonoBehaviour mb in Behaviours())
                foreach (Coroutine c in mb.coroutines.ToArray())
                    c.Resume(false);
            foreach (GameObject go in LiveObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (!(c is MonoBehaviour) && !Object.IsNull(c) && (!(c is Behaviour b) || b.enabled))
                            c.EngineUpdate();
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && mb.isActiveAndEnabled)
                    mb.CallMagic("LateUpdate");
            foreach (MonoBehaviour mb in Behaviours())
                foreach (Coroutine c in mb.coroutines.ToArray())
                    c.Resume(true);

            foreach (var entry in destroyQueue.ToArray())
                if (entry.due <= Time.time + 1e-5f)
                {
                    destroyQueue.Remove(entry);
                    Object.DestroyNow(entry.target);
                }
            SceneManager.RunPendingLoads();
            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> result = new List<MonoBehaviour>();
            foreach (GameObject go in LiveObjects())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb && !Object.IsNull(mb))
                        result.Add(mb);
            return result;
        }

        internal static void Quit()
        {
            if (QuitRequested)
                return;
            QuitRequested = true;
            foreach (MonoBehaviour mb in Behaviours())
                mb.CallMagic("OnApplicationQuit");
        }

        /// <summary>Destroys every object, forgets every registration and sets time, input, screen and log back to the start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in LiveObjects())
                if (go.transform.parent == null)
                    Object.DestroyNow(go);
            objects.Clear();
            destroyQueue.Clear();
            scenes.Clear();
            resources.Clear();
            bundles.Clear();
            Resources.placeholders.Clear();
            suspended = 0;
            buildingAsset = 0;
            Placeholders = true;
            QuitRequested = false;
            Logs.Clear();
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            SceneManager.Reset();
            EventSystems.EventSystem.s_PointerOverGameObject = false;
        }

        // ---------------------------------------------------------------- input for the next frame

        public static void PressKey(KeyCode key) { Input.Press(key); }
        public static void ReleaseKey(KeyCode key) { Input.Release(key); }
        public static void SetMousePosition(Vector3 position) { Input.mousePositionValue = position; }
        public static void PressMouse(int button) { Input.Press(KeyCode.Mouse0 + button); }
        public static void ReleaseMouse(int button) { Input.Release(KeyCode.Mouse0 + button); }
        public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
        public static void SetScroll(Vector2 delta) { Input.scroll = delta; }

        // ---------------------------------------------------------------- paths

        /// <summary>Application.persistentDataPath: the UNITY_PERSISTENT_DATA_PATH environment variable, else "persistent" under the working directory.</summary>
        public static string PersistentDataPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
            ?? Path.Combine(Directory.GetCurrentDirectory(), "persistent");

        /// <summary>Application.dataPath: "Data" under the working directory.</summary>
        public static string DataPath = Path.Combine(Directory.GetCurrentDirectory(), "Data");
    }
}
