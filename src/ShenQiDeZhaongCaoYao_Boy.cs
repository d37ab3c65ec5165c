/*
 * The guide character of the collecting scene. Talk plays a line for each clicked item, and Istalk
 * reports whether the last started sound is still playing. GetBagPos gives the target for flying
 * items. Finish waits for speech to end, fires the GameManager callback, and two seconds later
 * plays the win animation and cheer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShenQiDeZhaongCaoYao_Boy : Item {

    private AudioSource AudioSource;
    private Transform BagPos;

    void Start()
    {
        BagPos = transform.Find("BagPos");
    }

    public override void OnReset()
    {
        StopAllCoroutines();
        Animator.SetTrigger("Talk");
        // Keeping the help sound makes Istalk true while it plays, which blocks clicks and resets
        // until it ends.
        AudioSource = GameManager.Instance.PlaySound(SoundTypeEnum.SQDZCY_Help, AudioType.Common);
    }

    public void Talk(ButtonType buttonType)
    {
        Animator.SetTrigger("Talk");
        // Type1Button plays only its own line, while other types first play the pick-up sound.
        // Each line is found by adding 1302 to the button type's value, so the enum must keep that
        // spacing.
        if (buttonType != ButtonType.Type1Button)
            AudioSource = GameManager.Instance.PlaySongSound(true, new SoundTypeEnum[] { SoundTypeEnum.SQDZCY_PickItem, (SoundTypeEnum)(buttonType + 1302) });
        else
            AudioSource = GameManager.Instance.PlaySongSound(true, new SoundTypeEnum[] { (SoundTypeEnum)(buttonType + 1302) });
    }

    public void Finish()
    {
        StartCoroutine(End());
    }

    private IEnumerator End()
    {
        // AudioSource holds only the most recent sound, so End waits for that one alone.
        while (AudioSource != null && AudioSource.isPlaying)
            yield return null;
        GameManager.Instance.Callback();
        yield return new WaitForSeconds(2);
        Animator.SetTrigger("Win");
        GameManager.Instance.PlaySound(SoundTypeEnum.SQDZCY_YE, AudioType.Common);
    }

    public bool Istalk()
    {
        if (AudioSource == null || !AudioSource.isPlaying)
            return false;
        return true;
    }

    public Vector3 GetBagPos()
    {
        return BagPos.position;
    }
}
