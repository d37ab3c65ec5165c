/*
 * Maps the animator type to a trigger, Type1 to PaoCha and Type2 to DaoCha, ignoring others;
 * OnReset fires Reset.
 */
using UnityEngine;

public class XiaoChaHu_Item : Item
{
    public override void ChangeType(AnimatorType type)
    {
        if (type == AnimatorType.Type1)
        {
            Animator.SetTrigger("PaoCha");
        }
        else if (type == AnimatorType.Type2)
        {
            Animator.SetTrigger("DaoCha");
        }
    }

    public override void OnReset()
    {
        Animator.SetTrigger("Reset");
    }
}
