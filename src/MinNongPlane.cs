/*
 * Drives the wheat lesson's button sequence. At start and on reset only the Type1Button item
 * button is interactable and the reset button is off. Disabling all item buttons also disables
 * reset, and SetNextBotton turns reset back on, so reset becomes usable once the next step is
 * unlocked. Start also locks the camera and loops the lesson's music.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小麦.荞麦
/// </summary>
public class MinNongPlane : ItemTooltipPlane
{
   

    protected override void Start()
    {
        base.Start();
        ResetItemButton();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_MinNong, true, 0.65f);
    }

    protected override void OnResetButton()
    {
        base.OnResetButton();
        ChooseButton = null;
        ResetItemButton();
    }

    protected override void OnSoundButton()
    {
        PlaySong(SoundTypeEnum.MinNong_Song);
       
    }

    public override void SetAllItemButton(bool interactable)
    {
        base.SetAllItemButton(interactable);

        ReSetButton.interactable = false;
    }

    public override void SetNextBotton(ButtonType curButtonType, bool interactable)
    {
        base.SetNextBotton(curButtonType, interactable);

        ReSetButton.interactable = true;
    }

    private void ResetItemButton()
    {
        for (int i = 0; i < ItemButton.Length; i++)
        {
            ItemButton[i].SetInteractable(ItemButton[i].ButtonType == ButtonType.Type1Button);
        }

        ReSetButton.interactable = false;
    }
}
