/*
 * Tooltip panel for this scene. It frees or locks the camera depending on which button was
 * pressed. It shows the strong effect panel whenever the GameManager callback fires, which the
 * item's four-second sequence raises.
 */
using UnityEngine;

public class HuaSheTianZuPlane : ItemTooltipPlane
{
    protected override void Awake()
    {
        base.Awake();
        // Subscribed here and removed in OnDestroy, so the singleton does not keep calling into a
        // destroyed panel.
        GameManager.Instance.Callback += CallBack;
    }

    protected override void OnLookButton()
    {
        ShowButtonEffect(LookButton.gameObject);
        GameManager.Instance.OnButtonClick(ButtonType.None);
        CameraController.Instance.LockCameraRotateAndScale(false);
        // Uses the same camera parameters as OnItemButtonClick; the two paths differ only in the
        // lock, the spin helper and the scale button.
        ChangeCamera(0, 20, 6, 6, 3, 15, -60, 60, -5, 66);
        GameManager.Instance.ShowHelper(HelperType.Spin, true);
        ShowScaleButton(true);
    }

    public override bool OnItemButtonClick()
    {
        ChangeCamera(0, 20, 6, 6, 3, 15, -60, 60, -5, 66);
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.ShowHelper(HelperType.Spin, false);
        ShowScaleButton(false);
        return false;
    }

    private void CallBack()
    {
        UIManager.ShowEffectPlane(EffectType.Strong, true);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // GameManager.Instance may already be destroyed during teardown, so it is checked before
        // unsubscribing.
        if (GameManager.Instance)
        {
            GameManager.Instance.Callback -= CallBack;
        }
    }
}
