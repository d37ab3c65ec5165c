/*
 * Plays the sound whose integer id is passed in, cast to SoundTypeEnum, and does nothing if no
 * GameManager exists.
 */
using UnityEngine;
using Common;
public class BaoZheng_AimatorEvent : MonoBehaviour
{
    void PlaySound(int id)
    {
        if (GameManager.Instance)
        {
            GameManager.Instance.PlaySound((SoundTypeEnum)id);
        }
    }
}
