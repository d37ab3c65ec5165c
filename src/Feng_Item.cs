/*
 * Showing an item plays its loop sound. For Type2 items, showing also fires each Animator's Start
 * trigger in turn.
 */
using System.Collections;
using UnityEngine;

public class Feng_Item : Item
{
    public Animator[] Animators ;
    public int SoundId;
    public float FlowerTime  = 0.5f;
    protected override void OnShow(bool show)
    {
        if(ButtonType == ButtonType.Type2Button)
        {
            if(show)
            {
                gameObject.SetActive(show);
                StartCoroutine(Play());
            }
            else
            {
                StopAllCoroutines();
            }
        }
        // Any show stops the current loop sound first. SoundId 0 means no new sound; a nonzero id
        // is cast straight to SoundTypeEnum.
        if(show)
        {
            GameManager.Instance.StopAudio(AudioType.Loop);
            if (SoundId != 0)
            {
                GameManager.Instance.PlaySound((SoundTypeEnum)SoundId, AudioType.Loop);
            }
        }
    }

    private IEnumerator Play()
    {
        int i = 0;
        // Each animator waits FlowerTime before its trigger, so with 0.5 seconds and three
        // animators they start at 0.5, 1.0 and 1.5 seconds. Hiding stops the sequence where it is.
        while (i < Animators.Length)
        {
            yield return new WaitForSeconds(FlowerTime);
            i = PlayAnimator(i, Animators[i]);
        }
    }

    private int PlayAnimator(int curIndex , Animator animator)
    {
        animator.SetTrigger("Start");
        return ++curIndex;
    }
}
