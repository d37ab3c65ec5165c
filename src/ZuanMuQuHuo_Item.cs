/*
 * Each piece that has a ButtonType shows briefly and hides itself after ShowTime. The piece with
 * ButtonType None stays visible, and each time it is shown it restarts a fire sequence. It stops
 * the loop audio and hides the fire, waits ShowTime, then shows the fire and plays the ignite
 * sound. When that clip ends, it starts the fire loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZuanMuQuHuo_Item : Item
{
    public float ShowTime;
    public GameObject FireEffect;

    private void Start()
    {
        // Only the None piece starts visible.
        gameObject.SetActive(ButtonType == ButtonType.None);
    }

    public override void ShowItem(bool show)
    {
        gameObject.SetActive(show);
        if (ButtonType!=ButtonType.None && show)
        {
            Invoke("Hid",ShowTime);
        }
        else if (ButtonType ==ButtonType.None&&show)
        {
            StopAllCoroutines();
            StartCoroutine(ShowFire());
            GameManager.Instance.StopAudio(AudioType.Loop);
            FireEffect.SetActive(false);
        }

    }

    void Hid()
    {
        gameObject.SetActive(false);
    }

    IEnumerator ShowFire()
    {
        yield return new WaitForSeconds(ShowTime);
        FireEffect.SetActive(true);
        var fireOn=GameManager.Instance.PlaySound(SoundTypeEnum.ZuanMuQuHuo_FireOn);
        // Waiting for the length of the returned source's clip makes the loop start when the
        // ignite sound ends.
        yield return new WaitForSeconds(fireOn.clip.length);
        GameManager.Instance.PlaySound(SoundTypeEnum.ZuanMuQuHuo_FireLoop, AudioType.Loop);
    }
}
