/*
 * Plays a body-part animation and narration when the figure is clicked. A click is ignored unless
 * the figure is idle and the previous narration has finished. Otherwise the hit transform's name
 * selects both the Animator state to play and the sound, and names outside the list keep
 * SoundTypeEnum.None.
 */
using UnityEngine;

public class NWZR_ItemManager : IteManager
{
    private NWZR_Boy NWZR_Boy;

    /// <summary>
    /// The last narration's source, kept so that the next click waits for it to finish.
    /// </summary>
    private AudioSource AudioSource;
    public NWZR_ItemManager(Transform lookat) : base(lookat)
    {
        NWZR_Boy = lookat.Find("Hit").GetComponent<NWZR_Boy>();
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (!isClick || !NWZR_Boy.AnimatonTypeIsIdle() || (AudioSource && AudioSource.isPlaying))
        {
            return;
        }
        SoundTypeEnum sound = SoundTypeEnum.None;
        // For example, hitting the child named "Hand" plays the "Hand" state and the NWZR_Hand
        // sound.
        string part = raycastHit.transform.name;
        if (isClick)
        {
            switch (part)
            {
                case "Tou":
                    sound = SoundTypeEnum.NWZR_Tou;
                    break;
                case "BoZi":
                    sound = SoundTypeEnum.NWZR_BoZi;
                    break;
                case "JianBang":
                    sound = SoundTypeEnum.NWZR_JianBang;
                    break;
                case "DuZi":
                    sound = SoundTypeEnum.NWZR_DuZi;
                    break;
                case "PiGu":
                    sound = SoundTypeEnum.NWZR_PiGu;
                    break;
                case "Hand":
                    sound = SoundTypeEnum.NWZR_Hand;
                    break;
                case "Leg":
                    sound = SoundTypeEnum.NWZR_Leg;
                    break;
                case "YanJing":
                    sound = SoundTypeEnum.NWZR_YanJing;
                    break;
                case "Foot":
                    sound = SoundTypeEnum.NWZR_Foot;
                    break;
            }
        }
        // The state is played by the part's name, so each hit child's name has to match a state in
        // the figure's Animator.
        NWZR_Boy.PlayAnimatoin(part);

        AudioSource = GameManager.Instance.PlaySound(sound, AudioType.Common,false,1f);
    }
}
