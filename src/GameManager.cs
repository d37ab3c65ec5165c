/*
 * Central singleton that survives scene loads, owns the audio, UI, load and data managers, and
 * passes calls on to them. Awake keeps only the first instance and creates LoadManager and
 * AudioManager as components on its object, plus UIManager and GameDataManager. Start then loads
 * scene 1 in developer mode, or calls GameStart for the other run modes. Loading by id clears
 * audio, resources and the current IteManager before LoadManager takes over. Clicks, reset and
 * helper or tip visibility go to the IteManager given through OnGetDate and to the registered
 * ShowHelp and TipPiont lists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// 游戏管理中心
/// 
/// </summary>
public sealed class GameManager : MonoBehaviour
{
    #region View
    
    /// <summary>
    /// 模式
    /// </summary>
    [Header("运行模式")]
    [Tooltip("程序运行模式模式")]
    public AppRunModle appRunModle;
    /// <summary>
    /// 是否显示FPS
    /// </summary>
    public bool ShowFPS;
    /// <summary>
    /// TOOL id，用于获取资源，调试使用
    /// </summary>
    public string PackageId;                    

    #endregion

    #region Reference
    /// <summary>
    /// 单例
    /// </summary>
    private static GameManager mInstance;

    //相机基础看点(3d课件使用)
    [Space(20)]
    public Transform lookTarget;
    /// <summary>
    /// 游戏场景3D相机
    /// </summary>
    public Camera d3Camera;
    
    /// <summary>
    /// UI管理类
    /// </summary>
    private UIManager UIManager;
    /// <summary>
    /// 物品管理类
    /// </summary>
    private IteManager IteManager;
    /// <summary>
    /// 加载管理类
    /// </summary>
    private LoadManager LoadManager;

    public Callback Callback;
    /// <summary>
    /// Invoked by CallBackObj with its whole argument array when set.
    /// </summary>
    public Callback<object[]> CallbackObj;
    public Callback<ButtonType> ButtonCallback;
    public Callback<ButtonType, ButtonType> ButtonAndButtonCallback;
    public Callback<bool> CallbackBool;
    /// <summary>
    /// When set, OnItemClick calls it in place of hiding the Touch helpers.
    /// </summary>
    public Callback HidHelperCallBack;

    /// <summary>
    /// 自定义鼠标ICON
    /// </summary>
    public Texture2D CursorIcon;
    //单例
    public static GameManager Instance
    {
        get
        {
            // Null until the first Awake, and set back to null when that instance is destroyed.
            return mInstance;
        }
    }

    /// <summary>
    /// Created once in Awake by the surviving instance.
    /// </summary>
    public GameDataManager GameDataManager
    {
        get; private set;
    }

    /// <summary>
    /// Set by LoadScene from a parsed id, and read by GameStart in developer mode.
    /// </summary>
    public CoursewareName CoursewareName
    {
        get;
        set;
    }

    /// <summary>
    /// Null until AddHelper runs, and dropped again by ClearShowHelp.
    /// </summary>
    public List<ShowHelp> showHelps;

    public List<TipPiont> tipPionts;
    //------------------------------------主入口-----------------------------

    /// <summary>
    /// 单例化
    /// </summary>
    void Awake()
    {
        //防止重复创建实例
        if (Instance != null)
        {
            // A second GameManager destroys itself before creating any managers, so only the first
            // instance owns them.
            Destroy(gameObject);
            return;
        }
        //实例化
        mInstance = this;
        //防止销毁
        DontDestroyOnLoad(gameObject);

        //初始化管理器
        LoadManager = gameObject.AddComponent<LoadManager>();
        // Added as a component so its fades and sequences run as coroutines on this persistent
        // object.
        AudioManager = gameObject.AddComponent<AudioManager>();        
        UIManager = new UIManager(this);
        //初始化游戏数据管理类
        GameDataManager = new GameDataManager();
    }

    /// <summary>
    /// 游戏主入口
    /// </summary>
    void Start()
    {
        // Developer mode loads build scene 1 instead of calling GameStart. The other modes start
        // right away.
        if(appRunModle == AppRunModle.DeveloperMode)
        {
            SceneManager.LoadScene(1);
        }
        else
        {
            GameStart();
        }
    }

    private void SetCursor()
    {
        // Hands CursorIcon to SceneItemPointEnter's static Texture, and creates a ChangeCursor
        // object under this one.
        SceneItemPointEnter.Texture = CursorIcon;
        GameObject cursor = new GameObject("Cursormanager");
        cursor.AddComponent<ChangeCursor>();
        cursor.transform.SetParent(this.transform);
    }

    /// <summary>
    /// 游戏启动
    /// 根据模式启动游戏
    /// </summary>
    public void GameStart()
    {
        //开发环境
        if (appRunModle == AppRunModle.DeveloperMode)
        {
            //场景加载地点
            if (CoursewareName != CoursewareName.None)
            {
                // In developer mode nothing loads until CoursewareName has been set to something
                // other than None.
                LoadManager.InitScenes(CoursewareName);
            }
        }
        else if(appRunModle==AppRunModle.PackageMateril)
        {
            // Package mode loads by the PackageId string set on this component.
            LoadSceneById(PackageId);
        }
        //释放模式
        else if(appRunModle == AppRunModle.Release)
        {
            // Release mode leaves the choice of scenes to LoadManager.
            LoadManager.GetScenesByFile();
        }
    }

    public void LoadSceneById(string id)
    {
        // Shows the loading mask before the load coroutine starts.
        ShowPlane(UIType.LoadSceneMask,string.Empty);
        StartCoroutine(LoadScene(id));
    }

    private IEnumerator LoadScene(string id)
    {
        // Yields one frame, so the mask gets a frame before Clear and the load run.
        yield return null;
        Clear();
        // Id mapping: "0", text that cannot be parsed, null, values below -1, and values of 105 or
        // more all become 1. "-1" loads build scene 3, and 1 to 104 are cast to CoursewareName.
        // For example "7" gives 7, "200" gives 1, and "abc" gives 1 through the caught
        // FormatException.
        int ID = 1;
        try
        {
            ID = int.Parse(id);
            if (ID == 0)
                ID = 1;
            else
            {
                if (ID < -1 || ID >= 105)
                    ID = 1;
            }

        }
        catch (System.Exception)
        {
            ID = 1;
        }
        if (ID == -1)
        {
            SceneManager.LoadScene(3);
        }
        else
        {
            CoursewareName = (CoursewareName)ID;

            //场景加载地点
            if (CoursewareName != CoursewareName.None)
            {
                LoadManager.InitScenes(CoursewareName);
            }
        }
    }

    /// <summary>
    /// 物品管理通知
    /// </summary>
    /// <param name="iteManager">物品管理者</param>
    public void OnGetDate(IteManager iteManager)
    {
        // Replaces the previous manager without calling its OnDestroy.
        this.IteManager = iteManager;
    }

    //销毁单例
    void OnDestroy()
    {
        // Only the surviving instance clears state, so a duplicate destroyed in Awake leaves the
        // singleton intact.
        if (mInstance != this)
            return;
        Clear();
        mInstance = null;
    }

    private void Update()
    {
        // Escape quits the application from any scene, because this object persists across loads.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    private void OnApplicationQuit()
    {
        // Runs on quit, and runs again on every pause change, whether pausing or resuming.
        ScreenshotHelper.iClear();
    }

    private void OnApplicationPause(bool pause)
    {
        ScreenshotHelper.iClear();
    }
    #endregion

    #region Audio

    /// <summary>
    /// 音乐管理类
    /// </summary>
    private AudioManager AudioManager=null;

    public AudioClip GetAudioClip(SoundTypeEnum sound)
    {
        // Cached per sound by AudioManager, and null when the clip cannot be found.
        return AudioManager.GetAudioClip(sound);
    }

    /// <summary>
    /// 播放音效（随机，平滑，不平滑）
    /// </summary>
    /// <param name="sound">音频类型</param>
    /// <param name="audioType">音频播放类型</param>
    /// <param name="smooth">是否平滑处理</param>
    /// <returns></returns>
    public AudioSource PlaySound(SoundTypeEnum sound, AudioType audioType, bool smooth = false,float volume=1)
    {
        return AudioManager.PlaySound(sound, audioType, smooth,volume);
    }

    /// <summary>
    /// 播放一次音乐
    /// </summary>
    /// <param name="soundTypeEnum"></param>
    /// <returns></returns>
    public AudioSource PlaySound(SoundTypeEnum soundTypeEnum)
    {
        // Uses AudioManager's defaults: Common type, no fade, volume 1.
        return AudioManager.PlaySound(soundTypeEnum);
    }

    /// <summary>
    /// 播放一组音频
    /// </summary>
    /// <param name="param"></param>
    public AudioSource PlaySongSound(bool play,params SoundTypeEnum[] song)
    {
        return AudioManager.PlaySong(play,song);
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayBGM(SoundTypeEnum bgm,bool loop=true,float volume=0.65f)
    {
        // The loop argument is passed as PlayBGM's smooth flag.
        AudioManager.PlayBGM(bgm,loop,volume);
    }

    /// <summary>
    /// 暂停背景音乐
    /// </summary>
    public void StopAudio(bool stop=true)
    {
        // true fades the music out and makes later PlayBGM calls only record the track. false
        // fades the last requested track back in.
        if(stop)
            AudioManager.StopBGM(stop,0);
        else
            AudioManager.StopBGM(stop, 0.65f);
    }

    /// <summary>
    /// 停止某一类音频
    /// </summary>
    /// <param name="audioType"></param>
    public void StopAudio(AudioType audioType)
    {
        AudioManager.StopAudio(audioType);
    }

    /// <summary>
    /// 平滑停止某一类型音频
    /// </summary>
    /// <param name="audioSource"></param>
    /// <param name="speed"></param>
    public void StopAudio(AudioSource audioSource,float speed)
    {
        // Fades the given source at speed per frame, then stops it.
        AudioManager.StopAudioSmooth(audioSource,speed);
    }
    #endregion

    #region ShowHelper

    /// <summary>
    /// 添加交互提示类
    /// </summary>
    /// <param name="helper"></param>
    public void AddHelper(ShowHelp helper)
    {
        // Created on first registration; the same helper can be added more than once.
        if (showHelps == null)
            showHelps = new List<ShowHelp>();

        showHelps.Add(helper);
    }

    public void ClearShowHelp(ShowHelp helper)
    {
        // Empties and drops the whole list, whatever helper is passed; the next AddHelper starts a
        // new list.
        if(showHelps!=null)
        {
            showHelps.Clear();
            showHelps = null;
        }
    }

    /// <summary>
    /// 设置提示类的状态
    /// </summary>
    /// <param name="helper"></param>
    /// <param name="show"></param>
    public void ShowHelper(HelperType helper, bool show)
    {
        if (showHelps == null)
            return;
        // Every registered helper of the matching type is updated, not only the first.
        foreach (ShowHelp item in showHelps)
        {
            if (item.HelperType == helper)
            {
                item.ShowHelper(show);
            }
        }
    }

    /// <summary>
    /// 设置提示器的状态
    /// </summary>
    /// <param name="helper"></param>
    /// <param name="show"></param>
    public void ShowHelper(bool show)
    {
        if (showHelps == null)
            return;
        // Applies the state to every registered helper regardless of its type.
        foreach (ShowHelp item in showHelps)
        {
                item.ShowHelper(show);
        }
    }

    /// <summary>
    /// 隐藏提示类,提示类有自己的逻辑，一般不会切换到显示状态
    /// </summary>
    /// <param name="helper"></param>
    /// <param name="show"></param>
    public void HidHelper(HelperType helper)
    {
        if (showHelps == null)
            return;
        foreach (ShowHelp item in showHelps)
        {
            if (item.HelperType == helper)
            {
                item.HidHelper();
            }
        }
    }

    public void HidHelper(HelperType helper, bool hid)
    {
        // true calls HidHelper for that type. false calls ShowHelper for that type with show =
        // false.
        if (hid)
        {
            HidHelper(helper);
        }
        else
        {
            ShowHelper(helper, hid);
        }
    }

    public void AddTipPiont(TipPiont tipPiont)
    {
        if (tipPionts == null)
            tipPionts = new List<TipPiont>();
        tipPionts.Add(tipPiont);
    }

    public void ClearTipPiont()
    {
        if(tipPionts != null)
        {
            tipPionts.Clear();
            tipPionts = null;
        }
    }

    /// <summary>
    /// Does nothing until a tip point has been registered.
    /// </summary>
    public void ShowTipPoint(bool show)
    {
        if (tipPionts != null)
            foreach (var item in tipPionts)
            {
                item.Show(show);
            }
    }
    #endregion

    #region View
    /// <summary>
    /// 显示平面,没有添加到面板管理类
    /// </summary>
    /// <param name="UIPlaneType"></param>
    /// <param name="msg"></param>
    public UIBase ShowPlane(UIType UIPlaneType, string msg = "")
    {
        // Returns whatever UIManager gives back for the type, with msg passed through.
        return UIManager.ShowPlane(UIPlaneType, msg);
    }

    public UIBase ShowEffectPlane(EffectType effectType,bool sound=true)
    {
        return UIManager.ShowEffectPlane(effectType, sound);
    }
    #endregion

    #region Plane

    /// <summary>
    /// 截屏界面
    /// </summary>
    /// <param name="path"></param>
    /// <param name="show"></param>
    public void ShowPicPlane(string path, bool show = true)
    {
        UIManager.ShowPicPlane(path, show);
    }

    /// <summary>
    /// 截屏界面
    /// </summary>
    /// <param name="texture2D"></param>
    /// <param name="show"></param>
    public void ShowScreenPlane(Texture2D texture2D, Vector3 targetPos)
    {
        // The plane is shown first and then given the texture and target position. The cast yields
        // null unless the shown plane is a ScreenShotPlane.
        ScreenShotPlane plane = UIManager.ShowPlane(UIType.ScreenShotPlane, string.Empty) as ScreenShotPlane;
        plane.InitScreenShotPic(texture2D, targetPos);
    }

    public UIBase GetUIPlane(UIType uIType)
    {
        return UIManager.GetPlane(uIType);
    }
    #endregion

    #region ButtonClick

    /// <summary>
    /// 按钮被单点击时调用，返回那个按钮被点击了
    /// </summary>
    /// <param name="buttonType"></param>
    public void OnButtonClick(ButtonType buttonType)
    {
        // Clicks arriving before OnGetDate are only logged.
        if (IteManager != null)
        {
            IteManager.OnButtonClick(buttonType);
        }
        else
        {
            Debug.LogError("还没有创建相应课件的管理类");
            return;
        }
    }

    /// <summary>
    /// 3D课件点击物体时调用,isClick传入点击物体，false点击的物体不是可交互的
    ///  (3d使用)
    /// </summary>
    /// <param name="isClick"></param>
    /// <param name="raycastHit"></param>
    public void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        // A click on an interactive object first hides Touch helpers, or runs HidHelperCallBack
        // instead when one is set. Clicks and non-clicks both reach the IteManager afterwards.
        if (isClick)
        {
            if (HidHelperCallBack != null)
            {
                HidHelperCallBack();
            }
            else
            {
                HidHelper(HelperType.Touch);
            }
        }
        if (IteManager != null)
        {
            IteManager.OnItemClick(isClick, raycastHit);
        }
    }
    #endregion

    #region Reset

    /// <summary>
    /// 场景重置
    /// </summary>
    public void OnReset()
    {
        // Without a registered IteManager the reset is only logged, with the current
        // CoursewareName.
        if (IteManager != null)
        {
            IteManager.OnReSet();
        }
        else
        {
            Debug.LogError("还没有创建" + CoursewareName + "的管理类");
            return;
        }

    }

    #endregion

    #region Clear
    /// <summary>
    /// 清除内存
    /// </summary>
    public void Clear()
    {
        // Stops audio and empties its clip cache, clears ResourcesManager, then lets the current
        // IteManager release its items. The IteManager reference itself is kept until OnGetDate
        // replaces it.
        AudioManager.Clear();
        ResourcesManager.Clear();
        if(IteManager!=null)
        {
            IteManager.OnDestroy();
        }
    }

    /// <summary>
    /// 返回多个值，色子使用
    /// </summary>
    /// <param name="obj"></param>
    public void CallBackObj(params object[] obj)
    {
        if (CallbackObj != null)
        {
            CallbackObj(obj);
        }
    }
    #endregion
}
