/*
 * Index 0 plays a weapon sound once. Index 1 starts a loop that plays the write sound every write
 * seconds until Stop cancels it. Other indexes do nothing.
 */
using System.Collections;
using UnityEngine;

public class JingZhongBaoGuo_AnimatorEvent : MonoBehaviour
{
    public float write = 1f;

    private void PlaySound(int index)
    {
        if (index == 1)
        {
            StartCoroutine(PlayWriteSound());
        }
        else if (index == 0)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.JingZhongBaoGuo_Weapon, AudioType.UI);
        }
    }

    void Stop()
    {
        StopAllCoroutines();
    }

    IEnumerator PlayWriteSound()
    {
        // Runs until Stop is called or the object is disabled, so a second index-1 call adds a
        // second loop.
        while (true)
        {
            yield return new WaitForSeconds(write);
            GameManager.Instance.PlaySound(SoundTypeEnum.JingZhongBaoGuo_Write, AudioType.UI);
        }
    }
}
