/*
 * Drives a dragon model through three looks: idle, flying with a cloud tween, and a repeating fire
 * loop. ChangeType is the entry point and maps each AnimatorType to one of the three Play methods.
 * Every Play method first stops the named fire coroutine, so at most one fire loop runs and
 * leaving the fire state always ends it. The Animator comes from the Item base class. CanClick is
 * a flag that DragonItemManager sets and reads.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

public class DragonController : Item
{
    public GameObject fireEffectGo;
    public TweenPosition cloudTween;

    /// <summary>
    /// Set by DragonItemManager. It is true only while the Type3 button is chosen, and it gates
    /// picture clicks on the dragon.
    /// </summary>
    public bool CanClick;
    

    /// <summary>
    /// 播放待机动画
    /// </summary>
    void PlayIdleAnimation()
    {
        // The coroutine is stopped by name. That only works because PlayFireAnimation starts it
        // with the same string.
        StopCoroutine("PlayFireAnimCoroutine");

        Animator.SetTrigger("ToIdle");
        Animator.SetBool("IsIdle", true);
        fireEffectGo.SetActive(false);
        cloudTween.gameObject.SetActive(false);
        // The cloud tween is hidden and played backward, so a later fly state starts it again from
        // a known end.
        cloudTween.Play(false);
    }
    /// <summary>
    /// 播放游弋动画
    /// </summary>
    void PlayFlyAnimation()
    {
        StopCoroutine("PlayFireAnimCoroutine");

        Animator.SetTrigger("Fly");
        Animator.SetBool("IsIdle", false);
        fireEffectGo.SetActive(false);
        cloudTween.gameObject.SetActive(true);
        // Resetting before playing makes every switch into flight restart the cloud movement from
        // its first frame.
        cloudTween.ResetToBeginning();
        cloudTween.Play(true);
    }
    /// <summary>
    /// 播放喷火动画
    /// </summary>
    void PlayFireAnimation()
    {
        StopCoroutine("PlayFireAnimCoroutine");

        // The coroutine is started by string rather than from an IEnumerator, so the string-based
        // StopCoroutine calls in all three Play methods can end it.
        StartCoroutine("PlayFireAnimCoroutine");
        Animator.SetBool("IsIdle", true);
        cloudTween.gameObject.SetActive(false);
        cloudTween.Play(false);
    }

    IEnumerator PlayFireAnimCoroutine()
    {
        // Loops until one of the Play methods stops it. Each pass fires the trigger, shows the
        // effect for 4 seconds, hides it, and waits one frame before the next burst.
        while (true)
        {
            Animator.SetTrigger("Fire");
            fireEffectGo.SetActive(true);
            yield return new WaitForSeconds(4f);
            fireEffectGo.SetActive(false);
            yield return null;
        }
    }



    void DragonFire()
    {
        // Plays the dragon fire sound on the UI channel at 0.3 volume.
        GameManager.Instance.PlaySound(SoundTypeEnum.Dragon_Fire,AudioType.UI,false,0.3f);
    }
    protected override void Awake()
    {
        base.Awake();
    }

    public override void ChangeType(AnimatorType type)
    {
        switch (type)
        {
            // None and Type3 both fall through to idle. Any other value leaves the current
            // animation as it is.
            case AnimatorType.None:
            case AnimatorType.Type3:
                PlayIdleAnimation();
                break;
            case AnimatorType.Type1:
                PlayFireAnimation();
                break;
            case AnimatorType.Type2:
                PlayFlyAnimation();
                break;
            default:
                break;
        }
    }

    protected override void OnShow(bool show)
    {

    }
}
