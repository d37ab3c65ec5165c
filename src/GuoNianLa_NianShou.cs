/*
 * Show waits time seconds, then plays the GuoNianLa_NianShou sound and fires the Run trigger.
 * OnReset cancels a pending run and fires Idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class GuoNianLa_NianShou : Item
{
    public float time;

    public void Show()
    {
        StartCoroutine("Run");
    }

    private IEnumerator Run()
    {
        yield return new WaitForSeconds(time);
        GameManager.Instance.PlaySound(SoundTypeEnum.GuoNianLa_NianShou, AudioType.UI);
        Animator.SetTrigger("Run");
    }

    public override void OnReset()
    {
        StopAllCoroutines();
        Animator.SetTrigger("Idle");
    }
}
