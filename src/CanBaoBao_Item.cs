/*
 * Item wrapper for the CanBaoBao animator. Start finds the child Animator and event receiver,
 * OnReset returns to Idle and resets the receiver, and ChangeType ignores its argument and sets
 * the Start trigger.
 */
using UnityEngine;

/*
 * 蚕宝宝  
 * 
 * 
 * */

public class CanBaoBao_Item : Item {

    /// <summary>
    /// 动画事件
    /// </summary>
    private CanBaoBao_AnimationEnevt AnimationEvent;

    void Start()
    {
        Animator = GetComponentInChildren<Animator>();
        AnimationEvent = GetComponentInChildren<CanBaoBao_AnimationEnevt>();
    }

    public override void OnReset()
    {
        if (Animator)
        {
            Animator.Play("Idle");
        }
        AnimationEvent.OnReset();
    }

    /// <summary>
    /// 播放蚕宝宝动画
    /// </summary>
    /// <param name="type"></param>
    public override void ChangeType(AnimatorType type)
    {
        if (Animator)
        {
            Animator.SetTrigger("Start");
        }
        else
        {
            Debug.LogError("没有找到动画状态机");
        }
    }

}
