/*
 * A reading figure. Song starts the chant, disables the collider and sets the Read animation.
 * After SongTime seconds, an Invoke of OnReset restores both.
 */
using UnityEngine;

public class SanZiJing_Item : Item {
    private AudioSource AudioSource;
    private BoxCollider BoxCollider;
    public float SongTime = 5;

    void Start()
    {
        BoxCollider = GetComponent<BoxCollider>();
    }

    public bool Song()
    {
        // Returns false without restarting while the previous chant is still playing.
        if (AudioSource && AudioSource.isPlaying)
        {
            return false;
        }
        AudioSource = GameManager.Instance.PlaySound(SoundTypeEnum.SanZiJing_Song);
        BoxCollider.enabled = false;
        Animator.SetBool("Read", true);
        // Invoke finds OnReset by name, so renaming that method would silently stop the reset.
        Invoke("OnReset", SongTime);
        return true;
    }

    public override void OnReset()
    {
        BoxCollider.enabled = true;
        Animator.SetBool("Read", false);
    }
}
