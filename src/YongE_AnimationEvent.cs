/*
 * Animation event target: the event's int picks the sound, 0 for YongE_E, 1 for YongE_ChiBang and
 * 2 for YongE_Foot; other values play nothing.
 */
using UnityEngine;

public class YongE_AnimationEvent : MonoBehaviour
{
    private void PlaySound(int Idnex)
    {
        if (Idnex == 0)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.YongE_E);
        }
        else if (Idnex == 1)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.YongE_ChiBang);
        }
        else if (Idnex == 2)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.YongE_Foot);
        }
    }

}
