using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 互动按键的父类
/// A panel button. Its click reaches OnClick, whose default passes ButtonType to
/// GameManager.OnButtonClick; the subclasses override it. The chosen-button state and its effect
/// belong to the ItemTooltipPlane above the button.
/// </summary>
public class ItemButton : MonoBehaviour
{
    [Header("按键类型")]
    public ButtonType ButtonType;
    [Header("按键禁用后恢复的时间")]
    public float ResetTime;

    protected Button Button;
    protected ItemTooltipPlane ItemTooltipPlane;
    /// <summary>
    /// Whether the button was interactable when it woke; the base OnReset returns to it.
    /// </summary>
    protected bool StartEnable;

    private UnityAction Listener;
    private Coroutine RestoreCoroutine;

    /// <summary>
    /// The click is wired here rather than in Start, because some subclasses replace Start
    /// without calling it.
    /// </summary>
    protected virtual void Awake()
    {
        Button = GetComponent<Button>();
        Button.onClick.AddListener(Click);
        StartEnable = Button.interactable;
        ItemTooltipPlane = GetComponentInParent<ItemTooltipPlane>();
    }

    protected virtual void Start()
    {
    }

    private void Click()
    {
        if (Listener != null)
        {
            Listener();
        }
        else
        {
            OnClick();
        }
    }

    protected virtual void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
    }

    /// <summary>
    /// A button given its own listener (the MainPlane buttons) runs that listener on a click
    /// instead of OnClick, so it sends nothing to the lesson.
    /// </summary>
    public void AddListener(UnityAction call)
    {
        Listener += call;
    }

    /// <summary>
    /// Drops a pending restore and returns to the interactable state the button woke with.
    /// </summary>
    public virtual void OnReset()
    {
        StopRestore();
        SetInteractable(StartEnable);
    }

    /// <summary>
    /// Runs after ButtonDisableAndEnable has made the button interactable again.
    /// </summary>
    protected virtual void OnButtonRestore()
    {
    }

    public void SetInteractable(bool interactable)
    {
        if (Button == null)
        {
            Button = GetComponent<Button>();
        }
        Button.interactable = interactable;
    }

    /// <summary>
    /// Disables the button for time seconds (ResetTime when time is 0 or less), then enables it
    /// and runs OnButtonRestore. An inactive button can't be clicked anyway and is restored at
    /// once.
    /// </summary>
    public void ButtonDisableAndEnable(float time)
    {
        StopRestore();
        SetInteractable(false);
        if (time <= 0)
        {
            time = ResetTime;
        }
        if (gameObject.activeInHierarchy)
        {
            RestoreCoroutine = StartCoroutine(Restore(time));
        }
        else
        {
            SetInteractable(true);
            OnButtonRestore();
        }
    }

    private IEnumerator Restore(float time)
    {
        yield return new WaitForSeconds(time);
        RestoreCoroutine = null;
        SetInteractable(true);
        OnButtonRestore();
    }

    private void StopRestore()
    {
        if (RestoreCoroutine != null)
        {
            StopCoroutine(RestoreCoroutine);
            RestoreCoroutine = null;
        }
    }

    protected bool IsCurrentButton(Button button)
    {
        return ItemTooltipPlane.IsCurrentButton(button);
    }

    /// <summary>
    /// Moves the panel's chosen-button effect onto go and makes go the chosen button; null hides
    /// the effect and clears the choice.
    /// </summary>
    protected void ShowButtonEffect(GameObject go)
    {
        ItemTooltipPlane.ShowButtonEffect(go);
    }

    protected void ShowScaleButton(bool show)
    {
        ItemTooltipPlane.ShowScaleButton(show);
    }

    /// <summary>
    /// Makes the next button in ButtonType order interactable.
    /// </summary>
    protected void SetNextButton()
    {
        ItemTooltipPlane.SetNextBotton(ButtonType, true);
    }

    /// <summary>
    /// Makes this button the chosen one. With showEffect the panel's effect moves onto it;
    /// without, the effect is hidden.
    /// </summary>
    protected void SetChooseButton(bool showEffect = true)
    {
        if (showEffect)
        {
            ItemTooltipPlane.ShowButtonEffect(gameObject);
        }
        else
        {
            ItemTooltipPlane.ShowButtonEffect(null);
            ItemTooltipPlane.SetChooseButton(Button);
        }
    }

    /// <summary>
    /// Makes button the chosen one without touching the effect.
    /// </summary>
    protected void SetChooseButton(Button button)
    {
        ItemTooltipPlane.SetChooseButton(button);
    }

    /// <summary>
    /// Makes go the chosen one, with the effect on it.
    /// </summary>
    protected void SetChooseButton(GameObject go)
    {
        ItemTooltipPlane.ShowButtonEffect(go);
    }
}
