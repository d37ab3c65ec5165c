/*
 * Buttons are unlocked one at a time: only Type1 starts interactable; a click goes to the plane,
 * plays the button's sound unless it is Type3, disables the button and after ResetTime asks the
 * plane to enable the next.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class XiaoChaHu_ItemButton : ItemButton
{

    protected override void Start()
    {
        SetInteractable(ButtonType == ButtonType.Type1Button);
    }

    protected override void OnClick()
    {
        ItemTooltipPlane.OnItemButtonClick(ButtonType);
        if (ButtonType != ButtonType.Type3Button)
        {
            // Sound = BGM_XiaoChaHu + the button's enum value, so the button sounds must
            // follow that order in SoundTypeEnum.
            GameManager.Instance.PlaySound( (SoundTypeEnum)((int)ButtonType + (int)SoundTypeEnum.BGM_XiaoChaHu));
        }
        SetInteractable(false);
        Invoke("SetNexButton", ResetTime);
    }

    void SetNexButton()
    {
        ItemTooltipPlane.SetNextBotton(ButtonType);
    }

    public override void OnReset()
    {
        CancelInvoke();
        // Cancels a pending SetNexButton and reapplies the start state.
        Start();
    }
}
