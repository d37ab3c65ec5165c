/*
 * Holds one effect object per button type, shown or hidden by the manager. For the Type1 item,
 * showing restarts the object and plays thunder, then rain on the loop channel until twelve
 * seconds after the thunder started. Hiding stops the rain and the sequence. Awake is left empty
 * so the base Awake does not run, and Start hides the object.
 */
using System.Collections;
using UnityEngine;

public class JingZhe_Item : Item
{
    private AudioSource audioSource;

    protected override void Awake()
    {
    }

    private void Start()
    {
        ShowItem(false);
    }

    protected override void OnShow(bool show)
    {
        if (show && ButtonType == ButtonType.Type1Button)
        {
            // Toggling off then on restarts the object even if it was already active.
            gameObject.SetActive(false);
            gameObject.SetActive(show);
            StartCoroutine(PlaySound());
        }
        else if (!show && ButtonType == ButtonType.Type1Button)
        {
            if (audioSource && audioSource.isPlaying)
            {
                audioSource.Stop();
            }
            StopAllCoroutines();
        }
    }

    IEnumerator PlaySound()
    {
        AudioSource thunder = GameManager.Instance.PlaySound(SoundTypeEnum.JingZhe_Boom, AudioType.UI);
        yield return null;
        yield return new WaitForSeconds(thunder.clip.length);
        audioSource = GameManager.Instance.PlaySound(SoundTypeEnum.JingZhe_Rain, AudioType.Loop);
        // For example, a 3 second thunder clip gives 3 seconds of waiting, then 9 more of rain, 12
        // in all.
        yield return new WaitForSeconds(12f - thunder.clip.length);
        GameManager.Instance.StopAudio(AudioType.Loop);
    }
}
