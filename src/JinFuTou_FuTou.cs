/*
 * Fires the Jin trigger for Type1 and Yin for Type2; any other type leaves the animator unchanged.
 */
using UnityEngine;

public class JinFuTou_FuTou : Item
{
    public override void ChangeType(AnimatorType type)
    {
        if (type == AnimatorType.Type1)
        {
            Animator.SetTrigger("Jin");
        }
        else if (type == AnimatorType.Type2)
        {
            Animator.SetTrigger("Yin");
        }
    }
}
