/*
 * Scene item whose ChangeType ignores its argument and fires the Atk trigger. Its OnClick accepts
 * a click only while its stored sound is not playing, and then disables the collider for time
 * seconds.
 */
using UnityEngine;

public class YanErDaoLing_Item : Item
{
    public float time;
    private AudioSource AudioSource;
    public BoxCollider BoxCollider;

    public override void ChangeType(AnimatorType type)
    {
        Animator.SetTrigger("Atk");
    }

    public bool OnClick()
    {
        if (AudioSource != null && AudioSource.isPlaying)
        {
            return false;
        }



        BoxCollider.enabled = false;
        // Cancelling first leaves a single pending ResetClick, timed from the latest accepted
        // click.
        CancelInvoke("ResetClick");
        Invoke("ResetClick", time);
        return true;
    }

    private void PlaySound()
    {
        if (GameManager.Instance)
        {
            AudioSource = GameManager.Instance.PlaySound(SoundTypeEnum.YanErDaoLing_Zhong);
        }
    }

    private void ResetClick()
    {
        BoxCollider.enabled = true;
    }
}
