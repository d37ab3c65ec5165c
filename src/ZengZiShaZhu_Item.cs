/*
 * Sets the Song animator bool, stopping its AudioSource while singing and playing it again when
 * singing ends.
 */
using UnityEngine;

public class ZengZiShaZhu_Item : Item
{

    public AudioSource AudioSource;

    public void PlaySong(bool song)
    {
        Animator.SetBool("Song",song);

        if (song)
        {
            AudioSource.Stop();
        }
        else
        {
            AudioSource.Play();
        }

    }


}
