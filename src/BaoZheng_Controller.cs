/*
 * Reacts to scene clicks. Type3Button and Type4Button fire the animator triggers MoTiao and MaoBi,
 * and every BaoZheng_Item with the clicked ButtonType is shown. OnReset hides all items and fires
 * the Reset trigger.
 */
using UnityEngine;
using Common;

public class BaoZheng_Controller : Item
{
    public BaoZheng_Item[] baoZheng_Items;

    public override void OnReset()
    {
        for (int i = 0; i < baoZheng_Items.Length; i++)
        {
            baoZheng_Items[i].OnReset();
        }
        Animator.SetTrigger("Reset");
    }

    public void OnButtonClick(ButtonType buttonType)
    {
        string animationName = string.Empty;
        switch (buttonType)
        {
            case  ButtonType.Type3Button:
                animationName = "MoTiao";
                break;
            case ButtonType.Type4Button:
                animationName = "MaoBi";
                break;
            default:
                break;
        }
        // Other buttons fire no trigger and only show their matching items.
        if (!string.IsNullOrEmpty(animationName))
        {
            Animator.SetTrigger(animationName);
        }
        for (int i = 0; i < baoZheng_Items.Length; i++)
        {
            if (baoZheng_Items[i].ButtonType == buttonType)
            {
                baoZheng_Items[i].Show();
            }
        }
    }
}
