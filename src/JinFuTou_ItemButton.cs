/*
 * On click, disables all item buttons on the panel for five seconds, then sends its type to the
 * GameManager; the other overrides only call the base.
 */
using UnityEngine;

public class JinFuTou_ItemButton : ItemButton
{
    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnButtonRestore()
    {
        base.OnButtonRestore();
    }

    protected override void OnClick()
    {
        ItemTooltipPlane.SetAllItemButtonDisableAndEnable(5f);
        GameManager.Instance.OnButtonClick(ButtonType);
    }

    protected override void Start()
    {
        base.Start();
    }
}
