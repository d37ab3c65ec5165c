/*
 * Runs the character's transformations. A tool button shows a cloud or staff effect for a set
 * time. Clicking the character swaps it for a random object for ShowClickItemTime seconds. Both
 * paths share CanControl, which blocks any new action until the running one has swapped the
 * character back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SunWuKong_Item : Item
{
    public GameObject Bang;
    public GameObject CloudWuKong;
    public GameObject ShowWuKong;
    public GameObject[] ClickChangeItem;
    public Animator ShowWuKongAnimator;
    public float ShowCloudTime = 2.5f;
    public float ShowBangTime = 4f;
    public float ShowClickItemTime = 3f;

    private bool CanControl = true;
    public void OnButtonClick(ButtonType buttonType)
    {
        if (!CanControl) return;
        CanControl = false;
        // Type1Button picks the cloud; every other type picks the staff.
        bool isCloud = buttonType == ButtonType.Type1Button;
        GameObject go = null;
        float showTime = 0;
        SoundTypeEnum soundTypeEnum = SoundTypeEnum.None;
        if (isCloud)
        {
            go = CloudWuKong;
            showTime = ShowCloudTime;
            soundTypeEnum = SoundTypeEnum.SunWuKong_Yun;
            StartCoroutine(PlaySound(1f, SoundTypeEnum.SunWuKong_Yun1, SoundTypeEnum.SunWuKong_YunHey));
        }
        else
        {
            go = Bang;
            showTime = ShowBangTime;
            soundTypeEnum = SoundTypeEnum.SunWuKong_JinGuBang;
            StartCoroutine(PlaySound(1f, SoundTypeEnum.SunWuKong_Bang, SoundTypeEnum.SunWuKong_JinGuBang1));
        }
        StartCoroutine(OnButtonClick(go, showTime, soundTypeEnum));
    }

    /// <summary>
    /// Timeline: the sound plays at once, and at 1 s the effect and the object appear. showTime
    /// later they are hidden and the character returns. With the defaults, the cloud locks input
    /// for 3.5 s and the staff for 5 s.
    /// </summary>
    IEnumerator OnButtonClick(GameObject go, float showTime, SoundTypeEnum soundTypeEnum)
    {
        GameManager.Instance.PlaySound(soundTypeEnum);
        yield return new WaitForSeconds(1);
        if (ShowWuKong.activeInHierarchy)
        {
            ShowWuKongAnimator.SetTrigger("Atk");
        }
        GameManager.Instance.ShowEffectPlane(EffectType.Soft);
        go.SetActive(true);
        // The staff is shown alongside the character, while the cloud replaces it.
        if (go != Bang)
        {
            ShowWuKong.SetActive(false);
        }
        yield return new WaitForSeconds(showTime);
        GameManager.Instance.ShowEffectPlane(EffectType.Soft);
        go.SetActive(false);
        ShowWuKong.SetActive(true);
        ShowWuKongAnimator.SetTrigger("Reset");
        CanControl = true;
    }

    public void OnClick()
    {
        if (!CanControl) return;
        CanControl = false;
        // Random.Range with ints excludes the maximum, so every entry can be picked. The array
        // must not be empty, and only the third entry adds the delayed extra sound.
        int index = Random.Range(0, ClickChangeItem.Length);
        if (index == 2)
        {
            StartCoroutine(PlaySound(1f, SoundTypeEnum.SunWuKong_Cat));
        }
        StartCoroutine(OnWuKongClick(ClickChangeItem[index]));
    }

    IEnumerator OnWuKongClick(GameObject go)
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.SunWuKong_Change);
        yield return new WaitForSeconds(0.5f);
        GameManager.Instance.ShowEffectPlane(EffectType.Soft);
        go.SetActive(true);
        ShowWuKong.SetActive(false);
        yield return new WaitForSeconds(ShowClickItemTime);
        GameManager.Instance.ShowEffectPlane(EffectType.Soft);
        go.SetActive(false);
        ShowWuKong.SetActive(true);
        CanControl = true;
    }

    IEnumerator PlaySound(float waitTime, params SoundTypeEnum[] soundTypeEnums)
    {
        yield return new WaitForSeconds(waitTime);
        foreach (var item in soundTypeEnums)
        {
            // After the first wait, each sound is played one frame after the one before it.
            yield return null;
            GameManager.Instance.PlaySound(item, AudioType.UI, false);
        }
    }
}
