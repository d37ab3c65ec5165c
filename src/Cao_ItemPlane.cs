/*
 * Tooltip panel for the Cao scene. Start locks the camera and starts the background music. The
 * control button sends Type1Button once, then stays disabled until reset asks GameManager to reset
 * and re-enables it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Cao_ItemPlane : ItemTooltipPlane {

    protected override void Start()
    {
        base.Start();

        if (CameraController.Instance)
        {
            CameraController.Instance.LockCameraRotateAndScale(true);
        }

        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_Cao,true,0.65f);
        
    }
    protected override void OnControlButton()
    {
        ControlButton.interactable = false;
        if (GameManager.Instance)
        {
            GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
        }
    }

    protected override void OnResetButton()
    {
        GameManager.Instance.OnReset();

        ControlButton.interactable = true;
        ShowScaleButton(false);
        ChooseButton = null;
    }
}
