/*
 * Forwards every press to GameManager, including a press on the current button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SunWuKong_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
