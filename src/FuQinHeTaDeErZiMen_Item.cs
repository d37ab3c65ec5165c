/*
 * Drives the boy's animator. Type4 sets bool "4" and clears it after Time seconds; any other type
 * fires a trigger named after the type's number.
 */
using UnityEngine;

public class FuQinHeTaDeErZiMen_Item : Item
{
    public float Time;
    public override void ChangeType(AnimatorType type)
    {
        if (type == AnimatorType.Type4) 
        {
            Animator.SetBool("4", true);
            Invoke("Idle", Time);
        }
        else
        {
            // Example: a type whose value is 2 fires the trigger "2".
            Animator.SetTrigger((int)type + string.Empty);
        }
    }
    void Idle()
    {
        Animator.SetBool("4", false); 
    }
}
