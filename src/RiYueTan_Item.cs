/*
 * Each item toggles its visibility when a button of its own type is pressed and ignores the
 * others. For the Type2Button item, showing plays a talk clip, and when the clip ends it switches
 * to dance music and triggers the Dance animation. Hiding that item stops any playing talk and
 * restores the normal music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RiYueTan_Item : Item
{
    public void Show(ButtonType buttonType)
    {
        if (buttonType == ButtonType)
        {
            show = !show;
            ShowItem(show);
        }
    }

    public override void ShowItem(bool show)
    {
        gameObject.SetActive(show);
        OnShow(show);
    }

    AudioSource audioSource;

    protected override void OnShow(bool show)
    {
        if (ButtonType == ButtonType.Type2Button)
        {
            if (audioSource && audioSource.isPlaying)
            {
                audioSource.Stop();
            }

            if (show)
            {
                StartCoroutine(ChangeBGM());
            }
            else
            {
                GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_RiYueTan, true, 0.65f);
            }
        }
    }

    System.Collections.IEnumerator ChangeBGM()
    {
        audioSource = GameManager.Instance.PlaySound(SoundTypeEnum.RiYueTan_Talk);
        yield return null;
        yield return new WaitForSeconds(audioSource.clip.length);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_RiYueTanDance, true, 0.65f);
        Animator.SetTrigger("Dance");
    }

    public override void OnReset()
    {
        // show is cleared first so the next matching press toggles the item back on.
        show = false;
        ShowItem(false);
    }
}
