/*
 * Walk(index) plays the footstep sound that many places after MangRenMoXiange_Lftfoot2. PlayEffect
 * plays the particles and the water sound only if effect is set. Eat shows the grass for index 0
 * and hides it for any other value.
 */
using UnityEngine;

//MangRenMoXiang_walk
public class MangRenMoXiag_AnimationrEnevt : MonoBehaviour
{
    public  ParticleSystem effect;
    public   GameObject Grass;

    void PlayEffect()
    {
        if (effect)
        {
            effect.Play();
            GameManager.Instance.PlaySound(SoundTypeEnum.MangRenMoXiang_Water, AudioType.UI,false,1.0f);
        }
    }

    //走路
    void Walk(int index)
    {

        GameManager.Instance.PlaySound(SoundTypeEnum.MangRenMoXiange_Lftfoot2 + index, AudioType.UI, false, 1.0f);
    }

    void Eat(int index)
    {
        //碰到草 代表进食 开始显示
        Grass.SetActive(index == 0);

    }



}
