/// <summary>
/// Two buttons switch the scene between a look mode and a control mode. Each mode sets the camera
/// through ChangeCamera, sets the camera lock, sends Type1 or Type2 to the GameManager and toggles
/// the spin helper and the scale button. A click on the already chosen button is ignored, and so is
/// any click while the GameManager bool callback last reported false; in those cases the look
/// button also hides the scale button. CanClick starts true. The callback is subscribed in Awake
/// and removed on destroy.
/// </summary>
public class DiDongYiPlane : ItemTooltipPlane
{
    private bool CanClick = true;

    protected override void Awake()
    {
        base.Awake();
        GameManager.Instance.CallbackBool += CallBack;
    }

    protected override void OnLookButton()
    {
        if (IsCurrentButton(LookButton) || !CanClick)
        {
            ShowScaleButton(false);
            return;
        }
        SetChooseButton(LookButton);
        ShowButtonEffect(LookButton.gameObject);
        ChangeCamera(0, 0, 25, 25, 25, 40, -60, 60, -5, 80);
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
        GameManager.Instance.ShowHelper(HelperType.Spin, true);
        ShowScaleButton(true);
    }

    protected override void OnControlButton()
    {
        if (IsCurrentButton(ControlButton) || !CanClick)
        {
            return;
        }
        SetChooseButton(ControlButton);
        ShowButtonEffect(ControlButton.gameObject);
        ChangeCamera(0, 0, 40, 40, 40, 40, -60, 60, -5, 80);
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.OnButtonClick(ButtonType.Type2Button);
        GameManager.Instance.ShowHelper(HelperType.Spin, false);
        ShowScaleButton(false);
    }

    private void CallBack(bool canClick)
    {
        CanClick = canClick;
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
