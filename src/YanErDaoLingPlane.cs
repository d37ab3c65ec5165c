/*
 * After the base start, calls LockCameraRotateAndScale(false) and plays BGM_YanErDaoLing at 0.65
 * volume. The control button clears the choice, sends ButtonType.None through the game manager and
 * hides the touch helper. ResetButton then keeps the button disabled for time seconds before
 * enabling it and showing the helper again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class YanErDaoLingPlane : ItemTooltipPlane
{
    public float time;

    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_YanErDaoLing, true, 0.65f);
    }

    protected override void OnControlButton()
    {
        ChooseButton = null;
        GameManager.Instance.OnButtonClick(ButtonType.None);
        GameManager.Instance.ShowHelper(HelperType.Touch, false);
        StartCoroutine(ResetButton());
    }

    IEnumerator ResetButton()
    {
        ControlButton.interactable = false;
        yield return new WaitForSeconds(time);
        ControlButton.interactable = true;
        GameManager.Instance.ShowHelper(HelperType.Touch, true);
    }
}
