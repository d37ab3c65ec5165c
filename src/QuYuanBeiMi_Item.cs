/*
 * Drives a sequence of animations and sounds. Each ChangeType sets the XieDai animator's Index and
 * plays the matching sound, and index 7 schedules Showboy three seconds later. Showboy swaps
 * XieDai for the boy, changes the music and plays the talk sound, then after TalkTime triggers the
 * dance. OnReset returns to the first state and cancels any pending Showboy or Dance.
 */
using UnityEngine;

public class QuYuanBeiMi_Item : Item
{
    public GameObject Boy;
    public GameObject XieDai;
    private Animator BoyAnima;
    private Animator XieDaiAnima;


    public float TalkTime;

    protected override void Awake()
    {
        BoyAnima = Boy.GetComponentInChildren<Animator>();
        XieDaiAnima = XieDai.GetComponentInChildren<Animator>();
    }

    void Start()
    {
        Boy.SetActive(false);
    }

    public override void ChangeType(AnimatorType type)
    {
        // Sound is found by offset: the AnimatorType value plus QuYuanBeiMi_LGT must match the
        // wanted SoundTypeEnum member.
        GameManager.Instance.PlaySound((SoundTypeEnum)((int)type + (int)SoundTypeEnum.QuYuanBeiMi_LGT), AudioType.UI);
        var index = (int) type;
        XieDaiAnima.SetInteger("Index", index);
        if (index == 7)
        {
            Invoke("Showboy", 3);
        }
    }

    public override void OnReset()
    {
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_QuYuanBeiMi, true, 0.65f);

        GameManager.Instance.StopAudio(AudioType.UI);
        Boy.SetActive(false);
        XieDai.SetActive(true);
        XieDaiAnima.SetTrigger("Reset");
        XieDaiAnima.SetInteger("Index", 0);
        // Clears pending Showboy and Dance calls, so a reset during the delay or the talk cannot
        // bring the boy back.
        CancelInvoke();
    }

    private void Showboy()
    {
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_QuYuanBeiMi1, true, 0.65f);
        Boy.SetActive(true);
        XieDai.SetActive(false);
        GameManager.Instance.PlaySound(SoundTypeEnum.QuYuanBeiMi_Talk);
        Invoke("Dance", TalkTime);
    }

    private void Dance()
    {
        BoyAnima.SetTrigger("Move");
    }
}
