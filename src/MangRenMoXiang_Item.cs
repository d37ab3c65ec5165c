/*
 * Makes the figure cry and sing when clicked, but only from the Idle state on layer 0, so clicks
 * during the cry are ignored.
 */
using UnityEngine;

public class MangRenMoXiang_Item : Item
{
    

    public void PlayAnimation()
    {
        if (Animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            Animator.SetTrigger("Cry");
            GameManager.Instance.PlaySound(SoundTypeEnum.MangRenMoXiang_Song);
        }
    }
}
