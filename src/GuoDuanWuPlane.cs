/*
 * Subscribes to GameManager Callback, which GuoDuanWu_Make fires when making finishes, to unlock
 * the camera and show the scale button. Reset locks the camera, re-enables the item buttons,
 * restores a fixed camera setup and hides the scale button.
 */
using UnityEngine;

public class GuoDuanWuPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.Callback += OnMakeFinish;
    }
    protected override void OnResetButton()
    {
        CameraController.Instance.LockCameraRotateAndScale(true);
        ChooseButton = null;
        SetAllItemButton(true);
        ChangeCamera(0, 0, 3, 3, 1, 10, -360, 360, -5, 89);
        ShowScaleButton(false);
    }

    void OnMakeFinish()
    {
        ShowScaleButton(true);
        CameraController.Instance.LockCameraRotateAndScale(false);
    }
    protected override void OnDestroy()
    {
        base.OnDestroy(); 
        // Skips unsubscribing when the GameManager instance is null or already destroyed.
        if(GameManager.Instance)
        GameManager.Instance.Callback -= OnMakeFinish;
    }
}
