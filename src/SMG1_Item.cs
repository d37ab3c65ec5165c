/*
 * Shows an item that hides itself again after a delay, and lets a manager fire its animator
 * triggers by name. Hiding the item through OnShow cancels any pending delayed hide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SMG1_Item : Item
{
    public float ShowTime = 2f;
    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnShow(bool show)
    {
        if (!show)
        {
            StopAllCoroutines();
        }
    }

    public void ShowBucket()
    {
        gameObject.SetActive(true);
        // HidBucket deactivates the object again ShowTime seconds later, 2 by default.
        StartCoroutine(HidBucket());
    }

    IEnumerator HidBucket()
    {
        yield return new WaitForSeconds(ShowTime);
        gameObject.SetActive(false);
    }

    public void PlayAnimator(string animaName)
    {
        Animator.SetTrigger(animaName);
    }
}
