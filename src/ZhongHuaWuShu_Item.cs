/*
 * Drives a character animator through its integer Index parameter. ChangeType sets one pose
 * directly. AutoPlay fires Reset and then steps Index through 1 to 5. OnReset stops that sequence
 * and sets Index back to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZhongHuaWuShu_Item : Item
{
    public override void ChangeType(AnimatorType type)
    {
        Animator.SetInteger("Index", (int)type);
    }

    public void AutoPlay()
    {
        StartCoroutine(Play());
    }

    IEnumerator Play()
    {
        Animator.SetTrigger("Reset");
        yield return new WaitForSeconds(1);
        // The run waits 1 s, then takes five steps of 1.5 s each, so it lasts 8.5 s.
        for (var i = 1; i <= 5; i++)
        {
            Animator.SetInteger("Index", i);
            yield return new WaitForSeconds(1.5f);
        }
    }
    public override void OnReset()
    {
        Animator.SetTrigger("Reset");
        Animator.SetInteger("Index", 0);
        // Stopping the coroutine keeps a running AutoPlay from setting Index again after the
        // reset.
        StopAllCoroutines();
    }
}
