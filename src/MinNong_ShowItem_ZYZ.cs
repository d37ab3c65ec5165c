/*
 * Hides the Miantou object one second after PlayAnimation; OnReset shows it again and cancels the
 * delay if it has not fired yet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MinNong_ShowItem_ZYZ : ShowItem
{
    public GameObject Miantou;

    private void Awake()
    {
        
    }

    public void PlayAnimation()
    {
        StartCoroutine(Onclick());
    }

    IEnumerator Onclick()
    {
        yield return new WaitForSeconds(1f);

        Miantou.SetActive(false);
    }

    public override void OnReset()
    {
        Miantou.SetActive(true);

        StopAllCoroutines();
    }
}
