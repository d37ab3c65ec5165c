/*
 * After the base start, plays YiFuZhuangJin_Sound on the loop audio channel.
 */
using UnityEngine;

public class YiFuZhuangJinPlane : ItemTooltipPlane
{

    protected override void Start()
    {
        base.Start();

        GameManager.Instance.PlaySound(SoundTypeEnum.YiFuZhuangJin_Sound, AudioType.Loop);

    }


}
