/*
 * Acts as a single-choice selector. At Start the Type1Button clicks itself, so one choice is
 * active from the beginning, and clicking the button that is already chosen does nothing.
 */
using UnityEngine;

public class ZhongQiuYueLiang_ItemButton : ItemButton
{
    protected override void Start()
    {
        if (ButtonType ==ButtonType.Type1Button)
        {
            OnClick();
        }
    }
    protected override void OnClick()
    {
        // Returning early avoids playing the sound again and sending the same choice twice.
        if (IsCurrentButton(Button))
        {
            return;
        }
        SetChooseButton(Button);
        ShowButtonEffect(gameObject);
        GameManager.Instance.PlaySound(SoundTypeEnum.ZhongQiuYueLiang_Button);
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
