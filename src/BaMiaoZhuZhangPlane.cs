/*
 * Enables the scene's tool buttons one at a time. It listens to GameManager.ButtonCallback and
 * turns on the button whose type is sent, so the movers and the manager decide what becomes
 * clickable next. Reset returns every button to its own reset state.
 */
using UnityEngine;

/// <summary>
/// 南瓜秧种植 界面脚本
/// </summary>
public class BaMiaoZhuZhangPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.ButtonCallback += ButtonCallBack;
    }

    protected override void OnResetButton()
    {
        for (int i = 0; i < ItemButton.Length; i++)
        {
            ItemButton[i].OnReset();
        }
        ChooseButton = null;
    }

    /// <summary>
    /// 激活 正确的按钮
    /// </summary>
    /// <param name="buttonType"></param>
    private void ButtonCallBack(ButtonType buttonType)
    {
        Debug.Log(buttonType);
        for (int i = 0; i < ItemButton.Length; i++)
        {
            if (buttonType == ItemButton[i].ButtonType)
            {
                ItemButton[i].SetInteractable(true);
                break;
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Skipped when GameManager.Instance tests false, since there is then no event to leave.
        if (GameManager.Instance)
        {
            GameManager.Instance.ButtonCallback -= ButtonCallBack;
        }
    }
}
