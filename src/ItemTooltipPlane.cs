/*
 * Runs the bottom-left interaction bar shared by the item panels. Awake finds the look, control,
 * sound, reset and zoom buttons under fixed child paths and wires their clicks. Start applies the
 * configured button visibility and plays the panel's music, and one frame later it fires the
 * configured starting button as if it had been clicked. Most click handlers run a shared check or
 * effect and then call an empty virtual hook that subclasses override. ChooseButton records the
 * current button so that repeat clicks can be ignored. The song button toggles the song flag,
 * plays a song through GameManager and watches the returned AudioSource so the button resets
 * itself when playback ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 此面板为控制各种互动的父类
/// </summary>
public abstract class ItemTooltipPlane : UIBase
{
    /// <summary>
    /// 设置进入时的操作状态
    /// </summary>
    public enum FuncyionButton
    {
        /// <summary>
        /// Each value maps to the click handler that EnterType fires one frame after Start, and
        /// None fires nothing.
        /// </summary>
        None,
        Look,
        Control,
        Sound,
        Reset
    }

    /// <summary>
    /// These four buttons are looked up in Awake under root/Button/DownLeftButton, and Initialized
    /// shows or hides each one by its Show flag.
    /// </summary>
    protected Button SoundButton;
    protected Button ReSetButton;
    protected Button ControlButton;
    protected Button LookButton;
    Button ZoomInButton;
    Button ZoomOutButton;
    //儿歌按钮的背景
    Image SongImage;

    /// <summary>
    /// Holds every ShowHelp found under this panel in Awake; SetHelperPos shows only the helpers
    /// whose HelperType equals ShowHelper and hides the rest.
    /// </summary>
    private ShowHelp[] Helpers;
    /// <summary>
    /// Single highlight object that ShowButtonEffect moves under whichever button is chosen; Awake
    /// also clones it to make SoundButtonEffect.
    /// </summary>
    private GameObject ButtonEffect;
    GameObject ScaleButton;
    /// <summary>
    /// 用于判断是否是切换步骤,以及步骤的动态挂载
    /// </summary>
    protected GameObject ChooseButton;
    /// <summary>
    /// PlayBGMByID casts this value to SoundTypeEnum, and a value of 0 or below plays no music.
    /// </summary>
    [Header("背景音乐的ID，SoundTypeEnum")]
    [SerializeField] private int BGMID;
    /// <summary>
    /// Passed straight to LockCameraRotateAndScale when the panel starts.
    /// </summary>
    [Header("开始锁定相机旋转")]
    [SerializeField] private bool LockCamera = true;

    /// <summary>
    /// 互动按键列表
    /// </summary>
    [Header("互动按键列表")]
    public ItemButton[] ItemButton;
    [Header("是否显示儿歌按键")]
    [SerializeField]
    private bool ShowSoundButton;
    [Header("是否显示复位按键")]
    [SerializeField]
    private bool ShowResetButton;
    [Header("是否显示操作按键")]
    [SerializeField]
    private bool ShowControlButton;
    [Header("是否显示观察按键")]
    [SerializeField]
    private bool ShowLookButton;
    [Header("是否显示缩放按键")]
    [SerializeField]
    private bool showScaleButton;
    /// <summary>
    /// Picks the click handler that EnterType fires one frame after Start, as if the user had
    /// pressed that button.
    /// </summary>
    [Header("设置进入时的操作状态")]
    [SerializeField]
    private FuncyionButton StartEnterType;
    [SerializeField]
    [Header("设置进入时的提示图标")]
    private HelperType ShowHelper;
    /// <summary>
    /// The matching helper receives this position through SetPosition before it is shown.
    /// </summary>
    [SerializeField]
    [Header("提示图标的初始位置")]
    protected Vector3 HelperStartPos = Vector3.zero;

    /// <summary>
    /// Holds the source returned by the last PlayButtonSound so ButtonAudioSourceIsPlaying can poll
    /// it; it stays null until a button sound has been played.
    /// </summary>
    protected AudioSource ButtonAudioSource;
    /// <summary>
    /// Source of the current song, which SongSoundIsEnd polls to detect when playback stops.
    /// </summary>
    protected AudioSource SongAudioSource;

    /// <summary>
    /// 儿歌粒子特效(播放儿歌时的动画)
    /// </summary>
    GameObject SoundButtonEffect;
    //儿歌按键
    Sprite[] SongButtonSprites = new Sprite[2];
    /// <summary>
    /// 是否播放儿歌
    /// </summary>
    protected bool song;
    /// <summary>
    /// Handle of the running SongSoundIsEnd watcher, kept so PlaySong can stop an earlier watcher
    /// before it starts another.
    /// </summary>
    Coroutine SongIsPlay;

   
    /// <summary>
    /// Zoom in sends +ZoomSpeed and zoom out sends -ZoomSpeed to CameraFixedInOut, so the default
    /// value of 2 sends 2 and -2.
    /// </summary>
    [SerializeField]
    [Header("每次缩放的值")] float ZoomSpeed = 2;
    protected override void Awake()
    {
        // GetComponentsInChildren skips ItemButtons on objects that are already inactive at Awake;
        // buttons that Initialized hides later stay in the array.
        ItemButton = transform.Find("root/Button/DownLeftButton").GetComponentsInChildren<ItemButton>();

        LookButton = transform.Find("root/Button/DownLeftButton/LookButton").GetComponent<Button>();
        LookButton.onClick.AddListener(OnLookButtonClick);

        ControlButton = transform.Find("root/Button/DownLeftButton/ControlButton").GetComponent<Button>();
        ControlButton.onClick.AddListener(OnControlButtonClick);

        SoundButton = transform.Find("root/Button/DownLeftButton/SoundButton").GetComponent<Button>();
        SoundButton.onClick.AddListener(OnSoundButtonClick);
        // The first child image shows the song icon, and OnSoundButtonClick and SongSoundIsEnd
        // swap its sprite.
        SongImage = SoundButton.transform.GetChild(0).GetComponent<Image>();


        ReSetButton = transform.Find("root/Button/DownLeftButton/ReSetButton").GetComponent<Button>();
        ReSetButton.onClick.AddListener(OnReSetButtonClick);

        ButtonEffect = transform.Find("root/Button/ButtonEffect").gameObject;

        if (ButtonEffect)
        {
            // The effect is deactivated before cloning so the copy under SoundButton also starts
            // hidden; PlaySong and SongSoundIsEnd switch the copy on and off later.
            ButtonEffect.SetActive(false);
            SoundButtonEffect = Instantiate(ButtonEffect, SoundButton.transform);
        }

        ScaleButton = transform.Find("root/Button/DownRightButton/ScaleButton").gameObject;
        ZoomInButton = ScaleButton.transform.Find("ZoomInButton").GetComponent<Button>();
        ZoomOutButton = ScaleButton.transform.Find("ZoomOutButton").GetComponent<Button>();
        ZoomInButton.onClick.AddListener(OnZoomInButtonClick);
        ZoomOutButton.onClick.AddListener(OnZoomOutButtonClick);
        Helpers = GetComponentsInChildren<ShowHelp>();
        SongButtonSprites[0] = Resources.Load<Sprite>("UISprite/SongButton");
        SongButtonSprites[1] = SongButtonSprites[0];
        base.Awake();
    }
    protected override void Start()
    {
        base.Start();
        // StartCoroutine runs EnterType up to its first yield at once, so the helpers are placed
        // now, while the simulated click waits a frame and comes after Initialized and
        // PlayBGMByID.
        StartCoroutine(EnterType());
        Initialized();
        PlayBGMByID(BGMID, LockCamera);

    }

    protected virtual void PlayBGMByID(int id, bool lockCamera = false)
    {
        // IDs of 0 or below skip the music, but the camera lock is still applied.
        if (id > 0)
        {
            GameManager.Instance.PlayBGM((SoundTypeEnum)id, true, 0.65f);
        }
        CameraController.Instance.LockCameraRotateAndScale(lockCamera);
    }
    public override void Eixt()
    {
        base.Eixt();
    }

    public override void Show()
    {
        base.Show();
    }
    public override void InIt(Transform parent)
    {
        base.InIt(parent);
    }

    IEnumerator EnterType()
    {
        SetHelperPos();
        // Waiting a frame lets the button visibility settle first. For example, with
        // StartEnterType set to Look, OnLookButtonClick then shows the scale buttons even when
        // showScaleButton is false.
        yield return 0;
        switch (StartEnterType)
        {
            case FuncyionButton.None:
                break;
            case FuncyionButton.Look:
                OnLookButtonClick();
                break;
            case FuncyionButton.Control:
                OnControlButtonClick();
                break;
            case FuncyionButton.Sound:
                OnSoundButtonClick();
                break;
            case FuncyionButton.Reset:
                OnReSetButtonClick();
                break;
        }
    }
    void SetHelperPos()
    {
        foreach (var helper in Helpers)
        {
            // If several helpers share the chosen type, all of them are placed at HelperStartPos
            // and shown.
            bool show = ShowHelper == helper.HelperType;
            if (show)
            {
                helper.SetPosition(HelperStartPos);
                helper.ShowHelper(show);
            }
            else
            {
                helper.HidHelper();
            }

        }
    }

    /// <summary>
    /// 初始化显示的按键
    /// </summary>
    void Initialized()
    {
        SoundButton.gameObject.SetActive(ShowSoundButton);
        ReSetButton.gameObject.SetActive(ShowResetButton);
        ControlButton.gameObject.SetActive(ShowControlButton);
        LookButton.gameObject.SetActive(ShowLookButton);
        ShowScaleButton(showScaleButton);
    }
    void ShowSecondLevelButton(bool show = true)
    {
    }
    /// <summary>
    /// 设置所有物品是否可用
    /// </summary>
    public virtual void SetAllItemButtonDisableAndEnable(float time = 0)
    {
        // Each ItemButton gets the same time value, and an empty array changes nothing.
        foreach (ItemButton allbutton in ItemButton)
        {
            allbutton.ButtonDisableAndEnable(time);
        }
    }
    public virtual void SetAllItemButton(bool interactable)
    {
        foreach (var button in ItemButton)
        {
            button.SetInteractable(interactable);
        }
    }
    public void ShowScaleButton(bool show = true)
    {
        ScaleButton.SetActive(show);
    }

    protected void OnSoundButtonClick()
    {
        // With the default OnSoundButton, both turning on and turning off end in PlaySong; when
        // turning off, PlaySong hides the effect and stops the watcher without starting a new one.
        song = !song;
        if (!song)
        {
            SongImage.sprite = SongButtonSprites[0];
            // A manual stop fires OnSongSoundEnd here, because PlaySong then stops the watcher
            // that would otherwise fire it.
            OnSongSoundEnd();
        }
        else
        {
            SongImage.sprite = SongButtonSprites[1];
        }
        OnSoundButton();
    }
    protected void OnReSetButtonClick()
    {
        // Repeat clicks are ignored while ChooseButton is still ReSetButton.
        if (IsCurrentButton(ReSetButton))
            return;      
        // Called with no argument, this hides the highlight and clears ChooseButton, and the code
        // below then sets ChooseButton to ReSetButton.
        ShowButtonEffect();      
        if (GameManager.Instance)
        {
            GameManager.Instance.OnReset();
        }
        ChooseButton = ReSetButton.gameObject;
        OnResetButton();
    }
    protected void OnLookButtonClick()
    {
        // This handler does not set ChooseButton itself, so the guard only applies after
        // SetChooseButton or ShowButtonEffect has made LookButton current.
        if (IsCurrentButton(LookButton))
            return;
        ShowScaleButton(true);
        OnLookButton();
    }
    protected void OnControlButtonClick()
    {
        // Unlike Look and Reset, this handler has no current-button check, so every click reaches
        // OnControlButton.
        OnControlButton();
    }
    protected void OnZoomInButtonClick()
    {
        CameraController.Instance.CameraFixedInOut(ZoomSpeed);
    }
    protected void OnZoomOutButtonClick()
    {
        CameraController.Instance.CameraFixedInOut(-ZoomSpeed);

    }
    public virtual void SetNextBotton(ButtonType curButtonType, bool interactable = true)
    {
        foreach (ItemButton button in ItemButton)
        {
            // This relies on ButtonType values being consecutive. For a current value of 3, only
            // the first button whose type is 4 changes, and if no button matches, nothing changes.
            if ((int)curButtonType + 1 == (int)button.ButtonType)
            {
                button.SetInteractable(interactable);
                break;
            }
        }
    }
 
    /// <summary>
    /// 当前方法的调用者切换背景图片的显示与隐藏
    /// </summary>
    public void ShowButtonEffect(GameObject go = null)
    {
        // Passing null also clears ChooseButton, after which IsCurrentButton returns false for
        // every button.
        ChooseButton = go;

        //如果调用者为空 则在场景中隐藏背景图片
        if (go == null)
        {
            ButtonEffect.SetActive(false);
            return;
        }
        //挂载到方法调用者的节点下并重置其坐标，缩放等

        ButtonEffect.transform.SetParent(go.transform);
        // The highlight is reset to the caller's origin at unit scale, so it sits over that button
        // wherever it was before.
        ButtonEffect.transform.localPosition = Vector3.zero;
        ButtonEffect.transform.localScale = Vector3.one;
        ButtonEffect.GetComponent<TweenScale>().enabled = true;
        ButtonEffect.SetActive(true);
        // Moving the highlight to the last sibling slot draws it above the button's other child
        // graphics.
        ButtonEffect.transform.SetAsLastSibling();
    }

    public bool IsCurrentButton(Button button)
    {
        // When ChooseButton is null, this returns false for any button.
        return ChooseButton == button.gameObject;
    }
    public void SetChooseButton(Button button)
    {
        if (button == null)
        {
            ChooseButton = null;
            return;
        }
        ChooseButton = button.gameObject;
    }
    public void ChangeCamera(float MouseX, float MouseY, float StartDis, float CurDis, float MinDis, float MaxDis, float MinXLimit, float MaxXLimit, float MinYLimit, float MaxYLimit)
    {
        // The camera is retargeted to GameManager.lookTarget before the new parameters are
        // applied; the last three values in the struct are fixed at 0.01, 0.02 and 0.4.
        CameraController.Instance.ChangeTarget(GameManager.Instance.lookTarget, ChangeTargetTypeEnum.OperateObject);
        CameraParamStruct cameraParam = new CameraParamStruct(
        MouseX, MouseY, StartDis, CurDis, MinDis, MaxDis, MinXLimit, MaxXLimit, MinYLimit, MaxYLimit, 0.01f, 0.02f, 0.4f);
        CameraController.Instance.ResetCameraToNewParamSet(cameraParam);
    }
    public void PlayButtonSound(SoundTypeEnum buttonSound)
    {
        ButtonAudioSource = GameManager.Instance.PlaySound(buttonSound, AudioType.UI, false, 1f);
    }
    public bool ButtonAudioSourceIsPlaying()
    {
        if (ButtonAudioSource == null)
        {
            return false;
        }
        return ButtonAudioSource.isPlaying;
    }

    protected virtual void OnResetButton() { }
    protected virtual void OnLookButton() { }
    protected virtual void OnControlButton() { }
    /// <summary>
    /// The default song hook plays these three sounds through PlaySong, and subclasses can override
    /// it to play other sounds.
    /// </summary>
    protected virtual void OnSoundButton()
    {
        PlaySong(SoundTypeEnum.snd_photo, SoundTypeEnum.Effect_Strong, SoundTypeEnum.Effect_Soft);
    }

    public void PlaySong(params SoundTypeEnum[] soundTypeEnums)
    {
        // The song effect follows the song flag, so it shows while a song plays and hides when the
        // song stops.
        if (SoundButtonEffect)
        {
            SoundButtonEffect.GetComponent<TweenScale>().enabled = song;
            SoundButtonEffect.SetActive(song);
        }
        // PlaySongSound receives the flag, so this same call either starts or stops the song.
        SongAudioSource = GameManager.Instance.PlaySongSound(song, soundTypeEnums);

        // Stopping any earlier watcher keeps at most one SongSoundIsEnd running at a time.
        if (SongIsPlay != null)
        {
            StopCoroutine(SongIsPlay);
        }
        if (song)
        {
            SongIsPlay = StartCoroutine(SongSoundIsEnd());
        }
    }
    IEnumerator SongSoundIsEnd()
    {
        // The first check runs one frame after playback was requested, and after that the source
        // is polled every 0.1 seconds.
        yield return null;
        WaitForSeconds wait = new WaitForSeconds(0.1f);
        while (SongAudioSource.isPlaying)
        {
            yield return wait;
        }
        // The watcher only starts while song is true, so this flips the flag back to false and
        // resets the button as if the song had been stopped by hand.
        song = !song;
        SongImage.sprite = SongButtonSprites[0];
        if (SoundButtonEffect)
        {
            SoundButtonEffect.SetActive(song);
        }
        OnSongSoundEnd();

    }
    protected virtual void OnSongSoundEnd()
    {

    }
    /// <summary>
    /// Both default item-click handlers return false, and subclasses return their own result.
    /// </summary>
    public virtual bool OnItemButtonClick()
    {
        return false;
    }
    public virtual bool OnItemButtonClick(ButtonType buttonType)
    {
        return false;
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        SongButtonSprites[0] = null;
        SongButtonSprites[1] = null;
    }
}
