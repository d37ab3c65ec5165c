/*
 * ChangeType starts a Talk and its sound only when no sound is pending and layer 0 is in Idle,
 * returning whether it did.
 */
using UnityEngine;

public class XueBaiNian_Item : Item
{
    AudioSource AudioSource;
    public bool ChangeType(SoundTypeEnum soundTypeEnum)
    {
        if (AudioSource == null)
        {
            if (Animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
            {
                Animator.SetTrigger("Talk");
                AudioSource = GameManager.Instance.PlaySound(soundTypeEnum);
                // Clears the source after the clip's length, e.g. 3 s, during which further calls
                // return false.
                Invoke("ResetAudios", AudioSource.clip.length);
                return true;
            }
        }
        return false;
    }

    void ResetAudios()
    {
        AudioSource = null;
    }
}
