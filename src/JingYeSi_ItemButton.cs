/*
 * Acts as a toggle: each click flips open and sends Type1Button when on and None when off.
 */
using UnityEngine;

public class JingYeSi_ItemButton : ItemButton
{
    private bool open;

    protected override void OnClick()
    {
        open = !open;
        GameManager.Instance.OnButtonClick(open ? ButtonType.Type1Button : ButtonType.None);
        if (open)
        {
            ButtonDisableAndEnable(0);
        }
    }
}
