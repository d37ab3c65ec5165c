/*
 * This scene's panel frees camera rotation and scaling and starts its music on start. Reset clears
 * the chosen button, shows the strong effect, and stops running coroutines and audio. One frame
 * later ResetBGM calls StopAudio(false) again.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ShuJieGePlane : ItemTooltipPlane
{
    #region 继承方法
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_ShuJiuGe, true, 0.65f);
    }
    protected override void OnResetButton()
    {
        ChooseButton = null;
        UIManager.ShowEffectPlane(EffectType.Strong);
        StopAllCoroutines();
        GameManager.Instance.StopAudio();
        StartCoroutine(ResetBGM());
    }
    IEnumerator ResetBGM()
    {
        yield return null;
        GameManager.Instance.StopAudio(false);
    }
    #endregion
}
