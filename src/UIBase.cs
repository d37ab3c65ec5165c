/*
 * Base for UI panels. Awake adds CanvasGroups to the panel and to its "root" child so either one
 * can be faded for screenshots. Each InIt variant stores the parent and calls Show, which
 * reparents the panel, stretches and resets it, moves it to the front and activates it. Eixt only
 * deactivates the panel. OnDestroy asks the UIManager to clear the plane if Init supplied one.
 */
using UnityEngine;

public abstract class UIBase : MonoBehaviour
{
    protected UIManager UIManager;
    protected CanvasGroup CanvasGroup;
    protected CanvasGroup RootCanvasGroup;
    protected Transform Parent;
    [Header("截屏时隐藏状态")]
    [SerializeField]
    ScreenHidType HidType= ScreenHidType.root;

    protected UIBase()
    {

    }
    protected virtual void Awake()
    {
        CanvasGroup = gameObject.AddComponent<CanvasGroup>();
        // A child named "root" is required; otherwise Find returns null and this line throws.
        RootCanvasGroup = transform.Find("root").gameObject.AddComponent<CanvasGroup>();
    }

    protected virtual void Start()
    {

    }

    public void Init(UIManager uIManager)
    {
        this.UIManager = uIManager;
    }

    public virtual void Show()
    {
        // Parent must be set before Show, because a null parent moves the panel to the scene root.
        transform.SetParent(this.Parent);
        RectTransform rect = transform as RectTransform;
        // Zero offsets make the rect match its anchor area, which fills the parent when the
        // anchors stretch.
        rect.offsetMax = Vector2.zero;
        rect.offsetMin = Vector2.zero;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
        transform.SetAsLastSibling();
        gameObject.SetActive(true);
    }

    public virtual void Eixt()
    {
        gameObject.SetActive(false);
    }

    public virtual void InItLablePlane(string lable, Transform parent)
    { 
        Parent = parent;
        Show();
    }

    public virtual void InIt(Transform parent)
    {
        Parent = parent;
        Show();
    }

    public virtual void InitPic(string picPath, Transform parent, bool show = true)
    {
        Parent = parent;
        Show();
    }

    public virtual void ShowEffectPlane(Transform parent, EffectType type, bool sound=true)
    {
        Parent = parent;
        Show();
    }

    protected virtual void OnDestroy()
    {
        if(this.UIManager != null)
        {
            this.UIManager.ClearPlane();
        }
    }


    public virtual void OnScreenShotHidItem(bool start)
    {
        if (HidType != ScreenHidType.Null)
        {
            // Alpha 0 hides the chosen group while a capture starts, and 1 restores it. With the
            // Null type nothing changes.
            float value = start ? 0 : 1;
            if (HidType == ScreenHidType.All)
            {
                CanvasGroup.alpha = value;
            }
            else if (HidType == ScreenHidType.root)
            {
                RootCanvasGroup.alpha = value;
            }
        }
    }
}
