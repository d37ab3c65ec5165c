/*
 * Applies texture2Ds in order to every renderer's material, changeTime seconds apart. It stops
 * after the last one, which stays applied. Disabling stops it, and enabling again restarts from
 * the first texture.
 */
using UnityEngine;
using System.Collections;

public class BingMaYong_ChangeTexture : MonoBehaviour {

    public Texture2D[] texture2Ds;

    public float changeTime;

    public Renderer[] Renderer;

    void OnEnable()
    {
        StartCoroutine(Change());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    IEnumerator Change()
    {
        WaitForSeconds waitForSeconds = new WaitForSeconds(changeTime);
        int index = 0;
        while (index < texture2Ds.Length)
        {
            for (int i = 0; i < Renderer.Length; i++)
            {
                Renderer[i].material.mainTexture = texture2Ds[index];
            }
            yield return waitForSeconds;
            index++;
        }
    }
}
