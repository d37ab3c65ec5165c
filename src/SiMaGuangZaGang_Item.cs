/*
 * Swaps one object for another after a delay. ChangeType hides Gang1 and shows Gang2 time seconds
 * later, 0.5 by default. OnReset, which also runs on start, cancels a pending swap and restores
 * Gang1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SiMaGuangZaGang_Item : Item
{
    public GameObject Gang1;
    public GameObject Gang2;
    public float time = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        OnReset();
    }

    public void ChangeType()
    {
        StartCoroutine(Change());
    }

    IEnumerator Change()
    {
        yield return new WaitForSeconds(time);
        Gang1.SetActive(false);
        Gang2.SetActive(true);
    }

    public override void OnReset()
    {
        StopAllCoroutines();
        Gang1.SetActive(true);
        Gang2.SetActive(false);
    }
}
