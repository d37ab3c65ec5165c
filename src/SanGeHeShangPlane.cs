/*
 * A panel that keeps the reset button disabled at start and whenever item buttons are disabled. It
 * re-enables reset only after the same delay that was passed to SetAllItemButtonDisableAndEnable.
 * Start locks the camera and starts the background music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SanGeHeShangPlane : ItemTooltipPlane {

    protected override void Start()
    {
        base.Start();
        ReSetButton.interactable = false;
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_SanGeHeShang, true, 0.65f);
    }

    protected override void OnResetButton()
    {
        ReSetButton.interactable = false;
    }

    public override void SetAllItemButtonDisableAndEnable(float time = 0)
    {
        base.SetAllItemButtonDisableAndEnable(time);
        ReSetButton.interactable = false;
        // Overlapping calls each start their own timer, so the first timer to finish re-enables
        // reset.
        StartCoroutine(SetResetButton(time));
    }

    private IEnumerator SetResetButton(float time)
    {
        yield return new WaitForSeconds(time);
        ReSetButton.interactable = true;
    }
}
