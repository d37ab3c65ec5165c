/*
 * A gong or drum object that, when tapped, fires its animator trigger and after SoundTime plays
 * its clip (twice for Type2Button), then ignores taps for ResetClickTime seconds. The manager
 * shows or hides it by button type; hiding stops every source it started and re-arms tapping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class TouLaiDeLuoGu_Item : Item
{
    /// <summary>
    /// Cast straight to SoundTypeEnum in PlaySound, so it must hold that enum's numeric value.
    /// </summary>
    public int AudioClipID;
    public float SoundTime;
    /// <summary>
    /// Sources started by PlaySound, kept so ShowItem(false) can stop them.
    /// </summary>
    List<AudioSource> audioSources = new List<AudioSource>();
    public float ResetClickTime = 0.8f;
    private bool Canclick = true;
    void Start()
    {
        // Triggers go to the nearest Animator on this object or one of its parents.
        Animator = GetComponentInParent<Animator>();
    }

    public void OnClick()
    {
        if (!Canclick)
        {
            return;
        }
        if (ButtonType == ButtonType.Type1Button)
        {
            Animator.SetTrigger("QiaoLuo");
        }
        else
        {
            Animator.SetTrigger("QiaoGu");
        }

        StartCoroutine(PlaySound(SoundTime));
        // With the default ResetClickTime of 0.8, a second tap at 0.5 s returns early; ResetClick
        // re-enables tapping at 0.8 s.
        Invoke("ResetClick", ResetClickTime);
        Canclick = false;
    }

    void ResetClick()
    {
        Canclick = true;
    }

    public override void ShowItem(bool show)
    {
        gameObject.SetActive(show);
        if (show)
        {
            // Showing an item plays a cue for its type: TouLaiDeLuo for gongs, TouLaiDeGu for drums.
            SoundTypeEnum sound = ButtonType == ButtonType.Type1Button ? SoundTypeEnum.TouLaiDeLuo : SoundTypeEnum.TouLaiDeGu;
            GameManager.Instance.PlaySound(sound,AudioType.UI, false);
        }
        else
        {
            foreach (var item in audioSources)
            {
                item.Stop();
            }
            // Deactivating the object above already halts a pending PlaySound coroutine;
            // CancelInvoke drops a pending ResetClick, so Canclick is set here directly.
            audioSources.Clear();
            CancelInvoke();
            Canclick = true;
        }
    }
    public override void OnReset()
    {
        gameObject.SetActive(false);
    }

    IEnumerator PlaySound(float time)
    {
        yield return new WaitForSeconds(time);
        audioSources.Add(GameManager.Instance.PlaySound((SoundTypeEnum)AudioClipID, AudioType.UI, false));
        if (ButtonType == ButtonType.Type2Button)
        {
            yield return new WaitForSeconds(0.5f);
            audioSources.Add(GameManager.Instance.PlaySound((SoundTypeEnum)AudioClipID, AudioType.UI, false));
        }
    }

    IEnumerator ShowItem(ItemType itemType, float time)
    {
        yield return new WaitForSeconds(time);
        if (ButtonType == ButtonType.Type1Button)
        {
            Animator.SetBool("Luo", false);
            yield return new WaitForSeconds(0.5f);
        }
        else
        {
            Animator.SetBool("Gu", false);
            yield return new WaitForSeconds(1f);
        }
    }
}
