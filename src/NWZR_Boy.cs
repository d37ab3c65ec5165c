/*
 * Plays a named animation state on the figure and reports whether layer 0 is in the Idle state.
 */
using UnityEngine;

public class NWZR_Boy : Item
{
    public void PlayAnimatoin(string animaName)
    {
        Animator.Play(animaName);
    }

    public bool AnimatonTypeIsIdle()
    {
        return Animator.GetCurrentAnimatorStateInfo(0).IsName("Idle");
    }
}
