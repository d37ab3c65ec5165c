/*
 * Group-select button: re-clicking the current button is ignored; otherwise it marks itself
 * chosen, reports its type to GameManager, highlights itself and calls the plane's ShowEffect.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouLaiDeLuoGu_ItemButton : ItemButton
{
    protected override void Start()
    {
        base.Start();
        // The Type1 button clicks itself on start so a group is shown from the outset.
        if (ButtonType == ButtonType.Type1Button)
        {
            OnClick();
        }
    }

    protected override void OnClick()
    {
        if (ItemTooltipPlane.IsCurrentButton(Button))
        {
            return;
        }
        ItemTooltipPlane.SetChooseButton(Button);
        GameManager.Instance.OnButtonClick(ButtonType);
        ItemTooltipPlane.ShowButtonEffect(gameObject);
        (ItemTooltipPlane as TouLaiDeLuoGuPlane).ShowEffect();
    }
}
