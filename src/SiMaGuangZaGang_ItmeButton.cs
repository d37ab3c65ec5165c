/*
 * Only Type1Button is usable at first and after reset. A press disables the button, calls
 * SetNextButton and forwards the type to the plane's OnItemButtonClick.
 */
using UnityEngine;

public class SiMaGuangZaGang_ItmeButton : ItemButton
{
    protected override void Awake()
    {
        base.Awake();
        SetInteractable(ButtonType == ButtonType.Type1Button);
    }

    protected override void OnClick()
    {
        SetInteractable(false);
        SetNextButton();
        ItemTooltipPlane.OnItemButtonClick(ButtonType);
    }

    public override void OnReset()
    {
        base.OnReset();
        SetInteractable(ButtonType == ButtonType.Type1Button);
    }
}
