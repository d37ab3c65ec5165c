/*
 * Forwards its type to GameManager without disabling any buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class LaoShuJiaNv_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
