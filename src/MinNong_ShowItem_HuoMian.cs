/*
 * Dough step. One second after PlayAnimation, it shows the looping effect plane and hides the
 * flour and water; one second later it shows the dough. OnReset stops the sequence even midway and
 * restores flour and water with the dough hidden, the same state Awake sets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class MinNong_ShowItem_HuoMian : ShowItem
{
    public GameObject MianFen;
    public GameObject Shui;
    public GameObject MianTuan;


    private void Awake()
    {
        MianTuan.gameObject.SetActive(false);
    }

    public override void OnReset()
    {
        StopAllCoroutines();
        MianFen.SetActive(true);
        Shui.SetActive(true) ;
        MianTuan.SetActive(false) ;
    }

    public void PlayAnimation()
    {
        StartCoroutine(Onclick());
    }

    IEnumerator Onclick()
    {
        yield return new WaitForSeconds(1f);

        GameManager.Instance.ShowEffectPlane(EffectType.Loop, true);
        MianFen.SetActive(false);
        Shui.SetActive(false);
        yield return new WaitForSeconds(1f);
        MianTuan.gameObject.SetActive(true);
    }
}
