/*
 * Final step: plays the "ManTou" and "GUO" states on the first Animator under each of the two
 * assigned objects.
 */
using UnityEngine;

public class MinNong_ShowItem_End : ShowItem
{
    public GameObject MT;
    public GameObject Guo;

    public void PlayAnimation()
    {
        MT.GetComponentInChildren<Animator>().Play("ManTou");

        Guo.GetComponentInChildren<Animator>().Play("GUO");

    }
}
