/*
 * Plays the sound with the given id on the UI channel when called, unless sound is false.
 */
using UnityEngine;

public class JingZhe_AnimagorEvent : MonoBehaviour
{
    public bool sound = true;

    void PlaySound(int id)
    {
        if (sound)
            GameManager.Instance.PlaySound((SoundTypeEnum)id, AudioType.UI);
    }
}
