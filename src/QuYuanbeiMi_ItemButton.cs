/*
 * Only Type1Button starts enabled. Each click sends the button's type, disables the button and
 * then calls SetNextButton. Reset also replays the opening sound on the first button.
 */
using UnityEngine;

public class QuYuanbeiMi_ItemButton : ItemButton
{


    protected override void Start()
    {
        base.Start();

        OnReset();
    }

    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
        SetInteractable(false);
        SetChooseButton(false);
        SetNextButton();
    }

    public override void OnReset()
    {
        base.OnReset();
        SetInteractable(ButtonType == ButtonType.Type1Button);

        if (ButtonType == ButtonType.Type1Button)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.QuYuanBeiMi_LGT, AudioType.UI);
        }
    }
}
