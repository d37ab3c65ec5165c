/*
 * Sends its type to GameManager, then disables itself so it fires only once until re-enabled.
 */
using UnityEngine;

public class ChengMenLiXue_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
        SetInteractable(false);
    }
}
