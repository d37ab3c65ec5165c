/*
 * Tooltip panel that switches between a free camera while a character is chosen and a locked,
 * fixed view after one is clicked. GameManager.Callback, raised by the item manager on a click,
 * locks and reframes the camera. Choosing a button unlocks it and shows the touch helper.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CangJiZaoZiPlane : ItemTooltipPlane {

    protected override void Start()
    {
        base.Start();
        GameManager.Instance.Callback += CallBack;
        ChangeCamera(0, 0, 10, 10, 5, 10, -45, 45, -5, 60);
    }

    private void CallBack()
    {
        CameraController.Instance.LockCameraRotateAndScale(true);
        ChangeCamera(0, 0, 10, 10, 5, 10, -45, 45, -5, 60);
        ShowScaleButton(false);
    }

    public override bool OnItemButtonClick()
    {
        GameManager.Instance.ShowHelper(HelperType.Touch, true);
        ShowScaleButton(true);
        CameraController.Instance.LockCameraRotateAndScale(false);
        return false;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (GameManager.Instance)
        {
            GameManager.Instance.Callback -= CallBack;
        }
    }
}
