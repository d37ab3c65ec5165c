/*
 * ChangeType fires Index on every child Animator and plays the show sound after a delay taken from
 * time. OnReset fires Reset and cancels the pending sound.
 */
using UnityEngine;

public class HuaiSuXieZi_Item : Item
{
    private Animator[] animators;

    public float[] time;

    protected override void Awake()
    {
        animators = GetComponentsInChildren<Animator>();
    }

    public override void ChangeType(AnimatorType type)
    {
        for (int i = 0; i < animators.Length; i++)
        {
            animators[i].SetTrigger("Index");
        }
        // Picks delay by type minus one. For example, Type1 uses time[0], so type must range from
        // 1 to time.Length.
        Invoke("PlaySound", time[(int)type - 1]);
    }

    public override void OnReset()
    {
        for (int i = 0; i < animators.Length; i++)
        {
            animators[i].SetTrigger("Reset");
        }
        CancelInvoke();
    }

    private void PlaySound()
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.HuaiSuXieZi_Show);
    }
}
