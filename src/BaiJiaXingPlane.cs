/*
 * Controls the page buttons of the book scene. Type1Button steps back and Type2Button steps
 * forward over an index from 0 to 5. After each click, every button stays off until the book
 * animation time has passed.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 百家姓 界面脚本
/// </summary>
public class BaiJiaXingPlane : ItemTooltipPlane
{
    private int index = 0;

    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_BaiJiaXing, true, 0.65f);
        ReSetButton.interactable = false;
    }

    protected override void OnResetButton()
    {
        ChooseButton = null;
        index = 0;
        StopAllCoroutines();
        StartCoroutine(SetButton(2));
    }

    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        float time = 0f;
        // The wait is 2 s when the book opens from index 0 or closes from index 1, and 1.3 s for
        // page turns.
        if(index == 0 || (index == 1 && buttonType == ButtonType.Type1Button))
        {
            time = 2f;
        }
        else
        {
            time = 1.3f;
        }

        if (buttonType == ButtonType.Type1Button)
        {          
            index--;        
        }
        else       
        {
            index++;
        }
        // The index is clamped to 0..5 the same way the manager clamps its own count.
        if(index <= 0)
        {
            index = 0;
        }else if(index >= 5)
        {
            index = 5;
        }

        StartCoroutine(SetButton(time));

        GameManager.Instance.OnButtonClick(buttonType);

        return false;
    }

    IEnumerator SetButton(float time)
    {
        ReSetButton.interactable = false;
        // The base version is called because the override below ignores its argument and would
        // re-enable buttons by index.
        base.SetAllItemButton(false);
        yield return new WaitForSeconds(time);
        SetAllItemButton(true);
    }

    public override void SetAllItemButton(bool interactable)
    {
        foreach (var item in ItemButton)
        {
            if(item.ButtonType == ButtonType.Type1Button)
            {
                // Example: at index 5 back is on and forward is off; at 0 only forward is on and
                // reset is off.
                item.SetInteractable(index>0);
            } 
            else if (item.ButtonType == ButtonType.Type2Button)
            {
                item.SetInteractable(index < 5);
            }
        }
        ReSetButton.interactable = !(index == 0);
    }
}
