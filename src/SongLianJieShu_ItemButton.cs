/*
 * A press on the current button is ignored; otherwise it becomes the chosen button and its type
 * goes to GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class SongLianJieShu_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        if (IsCurrentButton(Button))
        {
            return;
        }
        SetChooseButton();
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
