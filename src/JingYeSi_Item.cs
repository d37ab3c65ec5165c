/*
 * Showing plays a sound and turns on the first light after 0.5 seconds and the second 0.1 seconds
 * later. Hiding cancels any pending step and turns all lights off.
 */
using System.Collections;
using UnityEngine;

public class JingYeSi_Item : Item
{
    public GameObject[] lights;

    public override void ShowItem(bool show)
    {
        if (show)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.JingYeSi_Light);
            StartCoroutine(ShowLight());
        }
        else
        {
            StopAllCoroutines();
            foreach (var item in lights)
            {
                item.SetActive(false);
            }
        }
    }

    IEnumerator ShowLight()
    {
        yield return new WaitForSeconds(.5f);
        // Needs at least two entries in lights.
        lights[0].SetActive(true);
        yield return new WaitForSeconds(.1f);
        lights[1].SetActive(true);
    }
}
