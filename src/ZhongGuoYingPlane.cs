/*
 * Switches a panel between a free-look camera mode and an item-placement mode, and copies
 * GameManager's CallbackBool value into the interactable state of every item button. Start
 * subscribes to that event and OnDestroy unsubscribes, checking first that the GameManager
 * instance still exists.
 */
using UnityEngine;

public class ZhongGuoYingPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.CallbackBool += CallBack;
    }

    protected override void OnResetButton()
    {
        ShowScaleButton(true);
        OnLookButton();
    }

    protected override void OnLookButton()
    {
        ShowButtonEffect(LookButton.gameObject);
        CameraController.Instance.LockCameraRotateAndScale(false);
        // These are the same ChangeCamera arguments that OnItemButtonClick uses, so switching
        // modes changes only the lock, the scale buttons and the helper, not the camera settings.
        ChangeCamera(0, 0, 5, 5, 2, 10, -60, 60, -60, 80);
        GameManager.Instance.ShowHelper(HelperType.Touch, false);
        GameManager.Instance.OnButtonClick(ButtonType.None);
        ChooseButton = null;
    }
    

    public override bool OnItemButtonClick()
    {
        CameraController.Instance.LockCameraRotateAndScale(true);
        ChangeCamera(0, 0, 5, 5, 2, 10, -60, 60, -60, 80);
        ShowScaleButton(false);
        GameManager.Instance.ShowHelper(HelperType.Touch,true);
        return false;
    }

    void CallBack(bool interactable)
    {
        SetAllItemButton(interactable);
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
