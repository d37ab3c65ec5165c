/*
 * A panel with one control button usable once. A click marks the button chosen, disables it, shows
 * its effect and reports Type1Button, and reset re-enables it. Start begins a looping water sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShenBiMaLiangPlane : ItemTooltipPlane {

    // Use this for initialization
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.PlaySound(SoundTypeEnum.ShenBiMaLiang_Water, AudioType.Loop, false, 0.6f);
    }

    protected override void OnResetButton()
    {
        ControlButton.interactable = true;
    }

    protected override void OnControlButton()
    {
        ChooseButton = ControlButton.gameObject;
        ControlButton.interactable = false;
        ShowButtonEffect(ControlButton.gameObject);
        GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
    }

}
