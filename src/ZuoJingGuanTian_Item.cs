/*
 * Runs a one-shot animation. Awake sets the idle state. Init hides RotateTong, shows Tong and
 * ShuiMian, fires the Rotate animator and starts looping audio. Five seconds later, MoveEnd stops
 * the audio, resets Rotate and hides Shenzi.
 */
using UnityEngine;

public class ZuoJingGuanTian_Item : Item
{
    public Animator Rotate;
    public Animator Move;
    public GameObject RotateTong;
    public GameObject Tong;
    public GameObject Shenzi;
    public GameObject ShuiMian;

    protected override void Awake()
    {
        ShuiMian.SetActive(false);
        Shenzi.SetActive(true);
        RotateTong.SetActive(true);
        Tong.SetActive(false);
    }

	public void Init()
	{
        RotateTong.SetActive(false);
        Tong.SetActive(true);
        Rotate.SetTrigger("Atk");
        Invoke("MoveEnd",5);
        ShuiMian.SetActive(true);
        GameManager.Instance.PlaySound(SoundTypeEnum.ZuoJingGuanTian_LoLoLo,AudioType.Loop);
    }

    void MoveEnd()
    {
        GameManager.Instance.StopAudio(AudioType.Loop);
        Rotate.SetTrigger("Reset");
        Shenzi.SetActive(false);
    }

    public override void OnReset()
    {
        GameManager.Instance.StopAudio(AudioType.Loop);
        ShuiMian.SetActive(false);
        // Cancelling first keeps a pending MoveEnd from firing after the reset. Calling Awake
        // again then reapplies the idle visibility.
        CancelInvoke();
        Awake();
        Rotate.SetTrigger("Reset");
    }
}
