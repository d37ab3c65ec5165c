/*
 * Only the walk button is usable at first. Each press disables the pressed button, forwards its
 * type to GameManager, and plays a click sound or the road sound. Reset re-runs Start to restore
 * the starting state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SiChouZhiLu_ItemButton : ItemButton
{
    protected override void Start()
    {
        SetInteractable(ButtonType == ButtonType.Type1Button);
    }

    protected override void OnClick()
    {
        SetInteractable(false);
        GameManager.Instance.OnButtonClick(ButtonType);
        if (ButtonType == ButtonType.Type1Button)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.snd_button, AudioType.UI, false);
        }
        else if (ButtonType == ButtonType.Type2Button)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.SiChouZhiLu_DrawRoad, AudioType.UI, false);
        }
    }

    public override void OnReset()
    {
        Start();
    }
}
