/*
 * Sets up the race scene with music, a locked camera and the touch helper hidden, and subscribes
 * PlayWinEffect to GameManager Callback. The control button starts the race and stays disabled
 * until reset. Both runners fire Callback when they finish, so isPlayWin lets only the first call
 * show the win effect for one second and play the win sound. Reset clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class GTSP_ItemPlane : ItemTooltipPlane
{
    public GameObject WinEffect;
    /// <summary>
    /// Set by the first finish and cleared only on reset, so the second runner's finish is ignored.
    /// </summary>
    bool isPlayWin;
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_GTSP);
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.Callback += PlayWinEffect;
        GameManager.Instance.ShowHelper(HelperType.Touch,false);
    }

    protected override void OnControlButton()
    {
        GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
        ControlButton.interactable = false;
    }
    protected override void OnResetButton()
    {
        isPlayWin = false;
        WinEffect.SetActive(false);
        ChooseButton = null;
        ControlButton.interactable = true;
    }

    void PlayWinEffect()
    {
        if (isPlayWin){
            return;
        }
        isPlayWin = true;
        WinEffect.SetActive(true);
        // Cancelling any pending hide first means only one hide is ever queued.
        CancelInvoke("HidEffect");
        Invoke("HidEffect", 1);
        GameManager.Instance.PlaySound(SoundTypeEnum.GTSP_Win, AudioType.UI);
    }
    void HidEffect()
    {
        WinEffect.SetActive(false);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Skips unsubscribing when the GameManager instance is null or already destroyed.
        if (GameManager.Instance)
            GameManager.Instance.Callback -= PlayWinEffect;
    }
}
