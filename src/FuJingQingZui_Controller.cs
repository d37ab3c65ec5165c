/*
 * Plays a scripted three-part dialogue between two characters, timing each animation change to the
 * length of the clip that was just started. When the last clip ends it fires GameManager Callback
 * and then resets itself. OnReset stops the current sound, resets both characters and stops the
 * sequence.
 */
using System.Collections;
using UnityEngine;

public class FuJingQingZui_Controller : MonoBehaviour
{
    public FuJingQingZui_Item NianPo;
    public FuJingQingZui_Item LinXiangRu;
    AudioSource audioSource;
    public void StartPlay()
    {
        StartCoroutine(Play());
    }

    IEnumerator Play()
    {
        audioSource = GameManager.Instance.PlaySound(SoundTypeEnum.FuJingQingZui_Takl1);
        float time = audioSource.clip.length;
        yield return null;
        NianPo.ChangeType(AnimatorType.Type1);
        yield return new WaitForSeconds(time);
        LinXiangRu.ChangeType(AnimatorType.Type1);
        audioSource = GameManager.Instance.PlaySound(SoundTypeEnum.FuJingQingZui_Takl2);
        // The second animation change comes one second into the second clip. The wait below
        // subtracts 0.5 s, so the third step begins about half a second after that clip ends.
        // Example: a 4 s clip gives 1 + 3.5 = 4.5 s.
        yield return new WaitForSeconds(1);
        NianPo.ChangeType(AnimatorType.Type2);
        yield return null;
        time = audioSource.clip.length;
        yield return new WaitForSeconds(time - 0.5f);
        NianPo.ChangeType(AnimatorType.Type3);
        audioSource = GameManager.Instance.PlaySound(SoundTypeEnum.FuJingQingZui_Takl3);
        yield return null;
        time = audioSource.clip.length;
        yield return new WaitForSeconds(time);
        GameManager.Instance.Callback();
        // Returns both characters to their start state once the dialogue is over.
        OnReset();
    }

    public void OnReset()
    {
        if (audioSource)
        {
            audioSource.Stop();
            audioSource = null;
        }

        NianPo.OnReset();
        LinXiangRu.OnReset();
        StopAllCoroutines();
    }
}
