using UnityEngine;
using UnityEngine.UI;

public class SongLianJieShu_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        if (IsCurentButton(Button))
        {
            return;
        }
        SetChooseButton();
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
