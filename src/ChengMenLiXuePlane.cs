/// <summary>
/// Subscribes to the GameManager bool callback on Start and unsubscribes on destroy. Any callback
/// re-enables all item buttons whatever its value, while a reset disables them and clears the
/// chosen button.
/// </summary>
public class ChengMenLiXuePlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.CallbackBool += CallBack;
    }

    protected override void OnResetButton()
    {
        SetAllItemButton(false);
        ChooseButton = null;
    }

    private void CallBack(bool show)
    {
        SetAllItemButton(true);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (GameManager.Instance)
        {
            GameManager.Instance.CallbackBool -= CallBack;
        }
    }
}
