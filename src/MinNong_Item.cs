/*
 * Shows one step of the wheat-to-food model and plays that step's two narration clips in sequence.
 * Each item has a ButtonType, and only the Type1Button item starts visible. When shown, it starts
 * the step's animation on its ShowItem children, cast to the child class that matches the step.
 * OnReset stops sound and coroutines, resets every child and restores the initial visibility.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 控制模型
/// </summary>
public class MinNong_Item : Item
{
    /// <summary>
    /// Running delay for the staggered wheat animation; Time is the first child's delay.
    /// </summary>
    private float time;
    public float Time = 1;

    private ShowItem[] items;

    private AudioSource AudioSource;

    private AudioClip AudioClip1;
    private AudioClip AudioClip2;
    protected override void Awake()
    {
        base.Awake();
        items = GetComponentsInChildren<ShowItem>();
        // A private source lets the coroutine watch isPlaying to know when the first clip ends.
        AudioSource = gameObject.AddComponent<AudioSource>();
        AudioSource.playOnAwake = false;
    }

    private void Start()
    {
        gameObject.SetActive(ButtonType == global::ButtonType.Type1Button);
    }

    public override void ShowItem(bool show)
    {
        base.ShowItem(show);
      
    }

    public void PlaySound(SoundTypeEnum soundTypeEnum, SoundTypeEnum soundTypeEnum2)
    {
        // Clips are fetched only while null, so after the first call this item keeps replaying the
        // first pair it was given.
        if (AudioClip1 == null)
        {
            AudioClip1 = GameManager.Instance.GetAudioClip(soundTypeEnum);
        }

        if (AudioClip2 == null)
        {
            AudioClip2 = GameManager.Instance.GetAudioClip(soundTypeEnum2);
        }

        StartCoroutine(PlaySound());
    }

    IEnumerator PlaySound()
    {
        AudioSource.clip = AudioClip1;
        AudioSource.Play();
        // Polled once a frame, so the second clip starts on the frame after the first one stops.
        while (AudioSource.isPlaying)
        {
            yield return null;
        }

        AudioSource.clip = AudioClip2;
        AudioSource.Play();
    }

    protected override void OnShow(bool show)
    {
        if (!show)
        {
            return;
        }
        // Activated before the children start their coroutines, which cannot run on an inactive
        // object.
        gameObject.SetActive(true);
        if (ButtonType == global::ButtonType.Type1Button)
        {
            PlayAnimationXiaoMai();
        }
        else if (ButtonType == global::ButtonType.Type2Button)
        {

        }
        else if (ButtonType == global::ButtonType.Type3Button)
        {

        }
        else if (ButtonType == global::ButtonType.Type4Button)
        {
            PlayHuoMian();
        }
        else if (ButtonType == global::ButtonType.Type5Button)
        {
            PlayZYZ();
        }
        else if (ButtonType == global::ButtonType.Type6Button)
        {
           
            End();
        }




    }
    private void End()
    {
        foreach (var item in items)
        {
            ((MinNong_ShowItem_End)item).PlayAnimation();
        }
    }
    private void PlayZYZ()
    {
        foreach (var item in items)
        {
            ((MinNong_ShowItem_ZYZ)item).PlayAnimation();
        }
    }

    private void PlayHuoMian()
    {
        foreach (var item in items)
        {
           ((MinNong_ShowItem_HuoMian)item).PlayAnimation();
        }
    }

    public void PlayAnimationXiaoMai()
    {
        // Delays grow by 0.2 s per child. With Time 1 and three children, they start at 1.0, 1.2
        // and 1.4 s.
        time = Time;
        // The item's own Animator state plays at once while the children wait for their delays.
        Animator.Play("liaodaomove");
        foreach (var item in items)
        {
            ((MinNong_ShowItem_XiaoMai)item).PlayXiaoMaiAnimator(time);
            time += 0.2f;
        }




    }

    public override void OnReset()
    {
        StopAllCoroutines();
        AudioSource.Stop();
        foreach (var item in items)
        {
            item.OnReset();
        }

        // Returns to the start state, visible only for Type1Button.
        gameObject.SetActive(ButtonType == global::ButtonType.Type1Button);
    }
}
