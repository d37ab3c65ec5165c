/*
 * A panel that leaves the camera free and starts the background music. Every SetAllItemButton call
 * also shows the SoftSoundStrong effect plane, whatever value is passed.
 */
using UnityEngine;

public class ShiErShengXiaoPlane : ItemTooltipPlane {

	protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BMG_ShiErShengXiao, true, 0.65f);
    }

    public override void SetAllItemButton(bool interactable)
    {
        base.SetAllItemButton(interactable);
        UIManager.ShowEffectPlane(EffectType.SoftSoundStrong, true);
    }
}
