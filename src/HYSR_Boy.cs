/*
 * One second after ChangeType, Type1 fires the Happy trigger and hides han, while any other type
 * plays Idle and shows han. OnReset shows han and cancels a change still waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HYSR_Boy : Item
{
    public GameObject han;

    public override void ChangeType(AnimatorType type)
    {
        StartCoroutine(PlayAnimatior(type));
    }

    public override void OnReset()
    {
        han.SetActive(true);
        StopAllCoroutines();
    }

    private IEnumerator PlayAnimatior(AnimatorType type)
    {
        yield return new WaitForSeconds(1);
        if (type == AnimatorType.Type1)
        {
            Animator.SetTrigger("Happy");
            han.SetActive(false);
        }
        else
        {
            Animator.Play("Idle");
            han.SetActive(true);
        }
    }
}
