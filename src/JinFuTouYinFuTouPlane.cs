/*
 * Locks the camera and starts this scene's music on Start. It enables every item button when the
 * GameManager callback fires, which the boy item raises after its help line. The handler is
 * removed on destroy if the GameManager still exists.
 */
using UnityEngine;

public class JinFuTouYinFuTouPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.Callback += OnBoyClick;
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_JinFuTou, true, 0.65f);
    }

    public void OnBoyClick()
    {
        foreach (var item in ItemButton)
        {
            item.SetInteractable(true);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (GameManager.Instance)
        {
            GameManager.Instance.Callback -= OnBoyClick;
        }
    }
}
