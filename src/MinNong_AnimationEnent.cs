/*
 * Plays the jump sound through GameManager when PlaySound is called.
 */
using UnityEngine;

public class MinNong_AnimationEnent : MonoBehaviour
{
    private void PlaySound()
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.MinNong_Jump);

    }
}
