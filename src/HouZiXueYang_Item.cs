/*
 * On each click, plays one of four random animation triggers with its sound and blocks clicks for
 * TouchTime seconds. Dance runs a fixed 40-second routine with clicks blocked. OnReset cancels the
 * timers and dance and allows clicks again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HouZiXueYang_Item : Item
{
    private BoxCollider BoxCollider;

    public float TouchTime = 2.5f;

    private void Start()
    {
        BoxCollider = GetComponent<BoxCollider>();
    }

    public void OnClick()
    {
        // The int overload excludes the upper bound, so i is 1 to 4. It is also the trigger name
        // and the key of the sound switch below.
        int i = UnityEngine.Random.Range(1, 5);
        Animator.SetTrigger(i.ToString());
        // Blocks repeated clicks until CanTou runs TouchTime seconds later.
        BoxCollider.enabled = false;
        Invoke("CanTou", TouchTime);

        SoundTypeEnum sound = SoundTypeEnum.None;
        switch (i)
        {
            case 1:
                sound = SoundTypeEnum.HouZiXueYang_DDT;
                break;
            case 2:
                sound = SoundTypeEnum.HuoZiXueYang_LLS;
                break;
            case 3:
                sound = SoundTypeEnum.HouZiXueYang_PPS;
                break;
            case 4:
                sound = SoundTypeEnum.HouZiXueYang_DGG;
                break;
        }

        GameManager.Instance.PlaySound(sound);
    }

    private void CanTou()
    {
        BoxCollider.enabled = true;
    }

    public void Dance()
    {
        // Cancels a pending CanTou so it cannot re-enable the collider mid-dance.
        CancelInvoke();
        BoxCollider.enabled = false;
        StartCoroutine(StartDance());
    }

    /// <summary>
    /// Triggers fire at 21, 25, 29 and 34 seconds, and clicks return at 40 seconds.
    /// </summary>
    private IEnumerator StartDance()
    {
        yield return new WaitForSeconds(21);
        Animator.SetTrigger(1.ToString());
        yield return new WaitForSeconds(4);
        Animator.SetTrigger(2.ToString());
        yield return new WaitForSeconds(4);
        Animator.SetTrigger(3.ToString());
        yield return new WaitForSeconds(5);
        Animator.SetTrigger(4.ToString());
        yield return new WaitForSeconds(6);
        BoxCollider.enabled = true;
    }

    public override void OnReset()
    {
        CancelInvoke();
        StopAllCoroutines();
        BoxCollider.enabled = true;
    }
}
