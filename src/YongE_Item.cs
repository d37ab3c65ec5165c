/*
 * Animated character item. ChangeType restores the rotation saved in Awake, enables QuickSwipe
 * only for None, and starts an animation only from the 待机 state. Type2 holds isHua true for you
 * seconds.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;

public class YongE_Item : Item
{
    public QuickSwipe QuickSwipe;

    public float you = 5;

    private Quaternion StartRotation;

    protected override void Awake()
    {
        base.Awake();
        StartRotation = this.transform.rotation;
    }

    public override void ChangeType(AnimatorType type)
    {
        transform.rotation = StartRotation;

        QuickSwipe.enabled = type == AnimatorType.None;

        if (type == AnimatorType.None)
        {
            Animator.SetTrigger("default");
            Animator.SetBool("isHua", false);
        }

        // Outside 待机 the request ends here, after only the rotation reset, the swipe toggle and
        // the None resets.
        if (!Animator.GetCurrentAnimatorStateInfo(0).IsName("待机"))
        {
            return;
        }

        // Cancelling before a new state keeps an older isHua timer from ending a newer Type2
        // early.
        CancelInvoke("SetDfault");

        switch (type)
        {
            case AnimatorType.Type1:
                Animator.SetTrigger("isJiao");
                break;
            case AnimatorType.Type2:

                Animator.SetBool("isHua", true);
                Invoke("SetDfault", you);
                break;
            case AnimatorType.Type3:
                Animator.SetTrigger("isShan");
                break;
            default:
                Animator.SetTrigger("default");
                Animator.SetBool("isHua", false);
                break;
        }
    }

    private void SetDfault()
    {
        Animator.SetBool("isHua", false);
    }
}
