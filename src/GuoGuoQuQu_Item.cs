/*
 * Any animation request fires the talk trigger, whatever the type.
 */
using UnityEngine;

public class GuoGuoQuQu_Item : Item
{
    public override void ChangeType(AnimatorType type)
    {
        Animator.SetTrigger("talk");
    }
}
