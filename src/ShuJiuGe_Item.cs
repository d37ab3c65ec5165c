/*
 * Fires a timed series of burst triggers, one per animator, and can restart the series from idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShuJiuGe_Item : Item
{
    public float[] time;
    public Animator[] Animators;

    public float StartItem = 0.1f;
    private bool start = true;

    // Start is called before the first frame update
    IEnumerator Start()
    {
        // Only the first run waits 0.3 s; later runs through Play or OnReset wait StartItem.
        // Example: on a first run with time = {0.5, 1}, the bursts fire at 0.8 s and 1.8 s.
        float delay = start ? 0.3f : StartItem;
        start = false;
        yield return new WaitForSeconds(delay);
        // time needs at least as many entries as Animators, and each wait adds to the ones before
        // it.
        for (int i = 0; i < Animators.Length; i++)
        {
            yield return new WaitForSeconds(time[i]);
            Animators[i].SetTrigger("burst");
        }
    }
    public void Play()
    {
        StartCoroutine(Start());
    }

    public override void OnReset()
    {
        StopAllCoroutines();
        for (int i = 0; i < Animators.Length; i++)
        {
            Animators[i].SetTrigger("toIdle");
        }
        Play();
    }
}
