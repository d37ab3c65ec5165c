/*
 * Maps dialogue steps to animator triggers. The Type1Button character plays Start for step Type1
 * and Talk for any other step; every other character always plays Start.
 */
using UnityEngine;

public class FuJingQingZui_Item : Item
{
    public override void ChangeType(AnimatorType type)
    {
        if (ButtonType == ButtonType.Type1Button)
        {
            var trigger = type == AnimatorType.Type1 ? "Start" : "Talk";
            Animator.SetTrigger(trigger);
        }
        else
        {
            Animator.SetTrigger("Start");
        }
    }

    public override void OnReset()
    {
        Animator.SetTrigger("Reset");
    }
}
