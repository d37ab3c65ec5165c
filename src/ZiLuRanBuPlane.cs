/*
 * At start, locks the camera and starts this panel's music. On reset, clears the choice, then
 * resets each item button and makes it interactable again.
 */
using UnityEngine;

public class ZiLuRanBuPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_ZiLuRanBu,true,0.65f);
    }
    protected override void OnResetButton()
    {
        ChooseButton = null;
        foreach (var item in ItemButton)
        {
            item.OnReset();
            item.SetInteractable(true);
        }
    }
}
