/*
 * Plays the sound whose SoundTypeEnum value is the given id, if GameManager exists.
 */
using UnityEngine;

public class Niao_AniMationEvent : MonoBehaviour
{
    private void PlaySound(int id)
    {
        if (GameManager.Instance)
        {
            GameManager.Instance.PlaySound((SoundTypeEnum)id);
        }
    }
}
