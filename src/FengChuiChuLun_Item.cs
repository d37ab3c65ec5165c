/*
 * Serves both as a group and as a single animation. A group's ShowItem(ButtonType) shows the child
 * whose type matches and hides the rest. A child with a type other than None plays its sounds when
 * shown. After ShowTime seconds it stops the loop sound, shows its IdleItem and hides itself.
 */
using UnityEngine;

public class FengChuiChuLun_Item : Item
{
    public FengChuiChuLun_Item[] items;
    public FengChuiChuLun_Item IdleItem;

    public float ShowTime = 5f;

    private void Start()
    {
        // Only an object whose own ButtonType is None stays active at startup. Showing a None
        // object starts no sound or timer.
        ShowItem(ButtonType == ButtonType.None);
    }

    public void ShowItem(ButtonType buttonType)
    {
        foreach (FengChuiChuLun_Item item in items)
        {
            if (buttonType == item.ButtonType)
            {
                item.ShowItem(true);
            }
            else
            {
                // An animation still showing gives way, and its timer with it.
                item.CancelInvoke();
                item.ShowItem(false);
            }
        }
    }

    public override void ShowItem(bool show)
    {
        gameObject.SetActive(show);
        if(ButtonType != ButtonType.None && show)
        {
            PlaySound();
            // Cancelling first restarts the countdown when the item is shown again mid-run. For
            // example, a second show after 3 of 5 seconds gives a fresh 5 seconds. Invoke finds
            // Eixt by its name.
            CancelInvoke();
            Invoke("Eixt", ShowTime);
        }
    }

    private void Eixt()
    {
        GameManager.Instance.StopAudio(AudioType.Loop);
        IdleItem.ShowItem(true);
        gameObject.SetActive(false);
    }

    private void PlaySound()
    {
        SoundTypeEnum SoundTypeEnum_Loop = SoundTypeEnum.None;
        SoundTypeEnum SoundTypeEnum_Advance = SoundTypeEnum.None;

        switch (ButtonType)
        {
            case ButtonType.Type1Button:
                SoundTypeEnum_Loop = SoundTypeEnum.FengChuiCheLun_Suitcase;
                SoundTypeEnum_Advance = SoundTypeEnum.FengChuiCheLun_SuitcaseSing;
                break;
            case ButtonType.Type2Button:
                SoundTypeEnum_Loop = SoundTypeEnum.FengChuiCheLun_Skating;
                SoundTypeEnum_Advance = SoundTypeEnum.FengChuiCheLun_SkateLaugh;
                break;
            case ButtonType.Type3Button:
                SoundTypeEnum_Loop = SoundTypeEnum.FengChuiCheLun_SkateBoarding;
                SoundTypeEnum_Advance = SoundTypeEnum.FengChuiCheLun_SkateLaugh;
                break;
            case ButtonType.Type4Button:
                SoundTypeEnum_Loop = SoundTypeEnum.FengChuiCheLun_CarRun;
                SoundTypeEnum_Advance = SoundTypeEnum.FengChuiCheLun_DriveLaugh;
                break;
            case ButtonType.Type5Button:
                SoundTypeEnum_Loop = SoundTypeEnum.FengChuiCheLun_PlaneFly;
                break;
            default:
                break;
        }

        // Type5 sets only a loop sound, so no one-shot plays for it. Types not listed play
        // nothing.
        if(SoundTypeEnum_Loop != SoundTypeEnum.None)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum_Loop , AudioType.Loop, false, 0.5f);
        }

        if (SoundTypeEnum_Advance != SoundTypeEnum.None)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum_Advance);
        }
    }
}
