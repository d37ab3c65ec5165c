/*
 * Makes each tool button single-use per round: only Type1Button starts enabled, a click disables
 * it, and reset restores that state.
 */
using UnityEngine;

/// <summary>
/// 拔苗助长  底部按钮脚本
/// </summary>
public class BaMiaoZhuZhang_ItemButton : ItemButton
{
    protected override void Start()
    {
        base.Start();
        SetInteractable(ButtonType == ButtonType.Type1Button);
    }

    protected override void OnClick()
    {
        base.OnClick();
        SetInteractable(false);
    }

    public override void OnReset()
    {
        base.OnReset();
        SetInteractable(ButtonType == ButtonType.Type1Button);
    }
}
