// The one builder the tests share: it starts the program as example/ does and supplies, in code, the objects a job
// looks up (panel prefabs, lesson scenes, asset bundles), registered with the stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Stage
{
    /// <summary>Resets the stand-in and registers the boot scene: GameManager and the persistent CameraController.</summary>
    public static void Boot(AppRunModle mode, string packageId = "1")
    {
        Host.Reset();
        Host.PersistentDataPath = Path.Combine(Path.GetTempPath(), "coursewares-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Host.PersistentDataPath);
        Host.RegisterScene(0, "Boot", () =>
        {
            GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
            gameManager.appRunModle = mode;
            gameManager.PackageId = packageId;
            new GameObject("CameraController").AddComponent<CameraController>();
        });
    }

    /// <summary>Starts the player and runs the given frames.</summary>
    public static void Start(int frames = 5)
    {
        Host.Start();
        Host.RunFrames(frames);
    }

    /// <summary>A UI node at a path below parent, made with the components given; missing nodes on the way are made.</summary>
    public static GameObject Node(GameObject parent, string path, params Type[] components)
    {
        Transform current = parent.transform;
        string[] parts = path.Split('/');
        for (int i = 0; i < parts.Length; i++)
        {
            Transform next = current.Find(parts[i]);
            if (next == null)
            {
                GameObject go = new GameObject(parts[i], typeof(RectTransform));
                go.transform.SetParent(current, false);
                next = go.transform;
            }
            current = next;
        }
        foreach (Type t in components)
            if (current.GetComponent(t) == null)
                current.gameObject.AddComponent(t);
        return current.gameObject;
    }

    /// <summary>A button with an Image and, where given, an ItemButton type.</summary>
    public static GameObject Button(GameObject parent, string path, Type itemButton = null, ButtonType type = ButtonType.None)
    {
        GameObject go = Node(parent, path, typeof(Image), typeof(Button));
        if (itemButton != null)
            ((ItemButton)go.AddComponent(itemButton)).ButtonType = type;
        return go;
    }

    /// <summary>Registers the panel prefab of a UIType at UI/&lt;name&gt;: a RectTransform with the panel class and a "root" child.</summary>
    public static GameObject Panel<T>(UIType type, Action<GameObject, T> fill = null) where T : UIBase
    {
        return Host.RegisterPrefab("UI/" + type, () =>
        {
            GameObject go = new GameObject(type.ToString(), typeof(RectTransform));
            Node(go, "root");
            T panel = go.AddComponent<T>();
            fill?.Invoke(go, panel);
            return go;
        });
    }

    /// <summary>The shared panels: MainPlane with its four buttons, MessageBox, LoadSceneMask, PicPlane, EffectPlane.</summary>
    public static void SharedPanels()
    {
        Panel<MainPlane>(UIType.MainPlane, (go, plane) =>
        {
            plane.Text = Node(go, "root/Text", typeof(Text)).GetComponent<Text>();
            foreach (string b in new[] { "UpRightButton/PhotoButton", "UpRightButton/ChangeCameraButton", "UpRightButton/BGMButton", "UpLeftButton/EixtButton" })
                Button(go, "root/Button/" + b, typeof(ItemButton));
        });
        Panel<MessageBox>(UIType.MessageBox, (go, box) =>
        {
            Node(go, "root/Text", typeof(Text));
            box.ShowTime = 2f;
        });
        Panel<LoadSceneMask>(UIType.LoadSceneMask);
        Panel<PicPlane>(UIType.PicPlane, (go, plane) => Node(go, "root/picFrame/pic", typeof(Image)));
        Panel<EffectPlane>(UIType.EffectPlane, (go, plane) =>
        {
            foreach (EffectType type in Enum.GetValues(typeof(EffectType)))
                Node(go, "root/" + type);
        });
    }

    /// <summary>Sets a private inspector field of a panel prefab's ItemTooltipPlane (ShowSoundButton, ShowResetButton, StartEnterType, ...).</summary>
    public static void Inspector(GameObject panel, string field, object value)
    {
        typeof(ItemTooltipPlane).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(panel.GetComponent<ItemTooltipPlane>(), value);
    }

    /// <summary>Sets several private inspector fields of a panel prefab's ItemTooltipPlane, as the inspector would.</summary>
    public static void Inspector(GameObject panel, params (string field, object value)[] fields)
    {
        foreach (var (field, value) in fields)
            Inspector(panel, field, value);
    }

    /// <summary>No exception was logged.</summary>
    public static void NoExceptions()
    {
        Xunit.Assert.DoesNotContain(Host.Logs, l => l.type == LogType.Exception);
    }

    /// <summary>Item buttons B1..Bn of the given type, ButtonType Type1..Typen, under DownLeftButton.</summary>
    public static GameObject[] Buttons(GameObject panel, Type type, int count)
    {
        GameObject[] buttons = new GameObject[count];
        for (int i = 0; i < count; i++)
            buttons[i] = Button(panel, "root/Button/DownLeftButton/B" + (i + 1), type, ButtonType.Type1Button + i);
        return buttons;
    }

    /// <summary>The Button of a panel's button under DownLeftButton.</summary>
    public static Button Btn(Component panel, string name)
    {
        return panel.transform.Find("root/Button/DownLeftButton/" + name).GetComponent<Button>();
    }

    /// <summary>The children every lesson panel (ItemTooltipPlane) looks up.</summary>
    public static void LessonPanelButtons(GameObject go)
    {
        Button(go, "root/Button/DownLeftButton/LookButton");
        Button(go, "root/Button/DownLeftButton/ControlButton");
        Node(Button(go, "root/Button/DownLeftButton/SoundButton"), "Image", typeof(Image));
        Button(go, "root/Button/DownLeftButton/ReSetButton");
        Node(go, "root/Button/ButtonEffect", typeof(TweenScale));
        Button(go, "root/Button/DownRightButton/ScaleButton/ZoomInButton");
        Button(go, "root/Button/DownRightButton/ScaleButton/ZoomOutButton");
    }

    /// <summary>
    /// Puts a lesson's asset bundles (scene and gameobject with the prefabs given, plus sound and texture when given) at
    /// persistentDataPath/AssetsBundles/&lt;name&gt;/Android/ and registers its scene under build index 10 + id.
    /// </summary>
    public static void Lesson(CoursewareName lesson, Action build, IDictionary<string, UnityEngine.Object> sounds = null,
        IDictionary<string, UnityEngine.Object> gameObjects = null, IDictionary<string, UnityEngine.Object> textures = null)
    {
        string folder = Path.Combine(Host.PersistentDataPath, "AssetsBundles", lesson.ToString(), "Android");
        Directory.CreateDirectory(folder);
        string scenePath = "Assets/Scenes/" + lesson + ".unity";
        Bundle(Path.Combine(folder, "scene.u3d"), new[] { scenePath }, null);
        Bundle(Path.Combine(folder, "gameobject.u3d"), null, gameObjects);
        if (sounds != null)
            Bundle(Path.Combine(folder, "sound.u3d"), null, sounds);
        if (textures != null)
            Bundle(Path.Combine(folder, "texture.u3d"), null, textures);
        Host.RegisterScene(10 + (int)lesson, scenePath, build);
    }

    static void Bundle(string path, string[] scenes, IDictionary<string, UnityEngine.Object> assets)
    {
        File.WriteAllBytes(path, new byte[0]);
        Host.RegisterAssetBundle(path, scenes, assets);
    }

    /// <summary>
    /// A lesson scene's InitGameManagerData for the lesson, with its lookTarget (filled by items first) and a 3-D
    /// camera with TP_Camera. Its fields are set before it wakes, as a loaded scene's are.
    /// </summary>
    public static InitGameManagerData LessonScene(CoursewareName lesson, Action<Transform> items = null)
    {
        GameObject go = new GameObject("InitGameManagerData");
        InitGameManagerData data = go.AddComponent<InitGameManagerData>();
        data.id = (int)lesson;
        data.lookTarget = new GameObject("lookTarget").transform;
        items?.Invoke(data.lookTarget);
        data.d3Camera = new GameObject("3DCamera").AddComponent<Camera>();
        data.d3Camera.gameObject.AddComponent<TP_Camera>();
        return data;
    }

    /// <summary>An Item of type T with its ButtonType at a path below parent; missing scene objects on the way are made.</summary>
    public static T SceneItem<T>(Transform parent, string path, ButtonType type = ButtonType.None) where T : Item
    {
        GameObject go = Walk(parent, path).gameObject;
        T item = go.AddComponent<T>();
        item.ButtonType = type;
        go.AddComponent<BoxCollider>();
        return item;
    }

    /// <summary>A plain scene object at a path below parent, put at the local position given and with the components given; missing scene objects on the way are made.</summary>
    public static GameObject Child(Transform parent, string path, float x = 0, float y = 0, float z = 0, params Type[] types)
    {
        Transform t = Walk(parent, path);
        t.localPosition = new Vector3(x, y, z);
        foreach (Type type in types)
            t.gameObject.AddComponent(type);
        return t.gameObject;
    }

    /// <summary>The scene object at a path below parent; missing scene objects on the way are made.</summary>
    static Transform Walk(Transform parent, string path)
    {
        foreach (string part in path.Split('/'))
        {
            Transform next = parent.Find(part);
            if (next == null)
            {
                next = new GameObject(part).transform;
                next.SetParent(parent, false);
            }
            parent = next;
        }
        return parent;
    }

    /// <summary>
    /// Starts a lesson in PackageMateril mode as the program does: the shared panels, the lesson's panel prefab (the
    /// ItemTooltipPlane children plus what buttons adds) and its scene (InitGameManagerData with what items puts under
    /// lookTarget), then runs frames until both panels are open.
    /// </summary>
    public static InitGameManagerData StartLesson<TPanel>(CoursewareName lesson, Action<GameObject> buttons, Action<Transform> items,
        IDictionary<string, UnityEngine.Object> gameObjects = null) where TPanel : ItemTooltipPlane
    {
        InitGameManagerData scene = null;
        RegisterLesson<TPanel>(lesson, buttons, () => scene = LessonScene(lesson, items), gameObjects);
        Start(10);
        return scene;
    }

    /// <summary>Registers what StartLesson starts, without starting it; build makes the lesson scene.</summary>
    public static void RegisterLesson<TPanel>(CoursewareName lesson, Action<GameObject> buttons, Action build,
        IDictionary<string, UnityEngine.Object> gameObjects = null) where TPanel : ItemTooltipPlane
    {
        Boot(AppRunModle.PackageMateril, ((int)lesson).ToString());
        SharedPanels();
        Panel<TPanel>((UIType)((int)lesson + 10000), (go, p) =>
        {
            LessonPanelButtons(go);
            buttons?.Invoke(go);
        });
        Lesson(lesson, build, null, gameObjects);
    }

    /// <summary>The open lesson panel.</summary>
    public static TPanel Plane<TPanel>() where TPanel : UIBase
    {
        return Open<TPanel>()[0];
    }

    /// <summary>Clicks a panel button as a pointer does (nothing happens while it is not interactable), then runs a frame.</summary>
    public static void Click(Component panel, string path)
    {
        Transform button = panel.transform.Find(path) ?? panel.transform.Find("root/Button/DownLeftButton/" + path);
        button.GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
        Host.RunFrames(1);
    }

    /// <summary>Taps the 3-D scene at the target's screen position, as a press and release through CameraController.</summary>
    public static void Tap(Component target)
    {
        TapScreen(GameManager.Instance.d3Camera.WorldToScreenPoint(target.transform.position));
    }

    /// <summary>Taps the screen at a point, as a press and release through CameraController.</summary>
    public static void TapScreen(Vector3 screen)
    {
        Host.SetMousePosition(screen);
        Host.PressMouse(0);
        Host.RunFrames(1);
        Host.ReleaseMouse(0);
        Host.RunFrames(1);
    }

    /// <summary>Whether a clip of this sound is playing on any source.</summary>
    public static bool Playing(SoundTypeEnum sound)
    {
        return Array.Exists(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying && a.clip != null && a.clip.name.Replace("(Clone)", "") == sound.ToString());
    }

    /// <summary>The open panels of a type.</summary>
    public static T[] Open<T>() where T : UIBase
    {
        return Array.FindAll(UnityEngine.Object.FindObjectsOfType<T>(), p => p.gameObject.activeInHierarchy);
    }

    public static bool Logged(string text)
    {
        return Host.Logs.Exists(l => l.message.Contains(text));
    }
}
