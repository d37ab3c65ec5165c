/*
 * Ignores the type argument; a tap fires the Sound trigger at once and plays the clip 0.3 s later,
 * and taps while the clip plays are dropped.
 */
using UnityEngine;

public class XiaoKeDou_Item : Item
{
    public AudioSource AudioSource;
    public override void ChangeType(AnimatorType type)
    {
        if (AudioSource.isPlaying)
        {
            return;
        }
        // A second tap within 0.3 s replaces the pending play, so the clip starts once.
        CancelInvoke();
        Invoke("PlaySound", 0.3f);
        Animator.SetTrigger("Sound");
    }

    void PlaySound()
    {
        AudioSource.Play();
    }
}
