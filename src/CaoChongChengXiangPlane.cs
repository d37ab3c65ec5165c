/*
 * Tooltip panel in which only the stone button is ever toggled. SetAllItemButton changes just the
 * first Type2Button it finds. GameManager.Callback, raised once enough stones are placed, disables
 * that button. Reset clears the chosen button, re-enables the stone button and reframes the
 * camera.
 */
using UnityEngine;

public class CaoChongChengXiangPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.Callback += CallBack;
    }  
    
    protected override void OnResetButton()
    {
        ChooseButton = null;
        SetAllItemButton(true);
        //重置相机角度
        ChangeCamera(0, 0, 17, 17,13,30,-360, 360, 0, 80);
    }

    private void CallBack()
    {
        //将石头按钮设置为不可点击
        SetAllItemButton(false);
    }

    public override void SetAllItemButton(bool interactable)
    {
        for (int i = 0; i < ItemButton.Length; i++)
        {
            if (ItemButton[i].ButtonType == ButtonType.Type2Button)
            {
                ItemButton[i].SetInteractable(interactable);
                break;
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (GameManager.Instance)
        {
            GameManager.Instance.Callback -= CallBack;
        }
    }
}
