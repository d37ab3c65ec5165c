/*
 * On click, forwards the button's type straight to the game manager.
 */
using UnityEngine;

public class GuoChunJie_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
