/*
 * Colour button that ignores clicks on the current button. Otherwise it shows the touch helper,
 * sends its ButtonType through GameManager.OnButtonClick and marks itself chosen.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class YiFuZhuangJin_ItemButton : ItemButton
{

    protected override void Start()
    {
        base.Start();
    }

    protected override void OnClick()
    {
        if (IsCurrentButton(Button))
        {
            return;
        }

        GameManager.Instance.ShowHelper(HelperType.Touch, true);
        GameManager.Instance.OnButtonClick(ButtonType);
        SetChooseButton(true);

    }
}
