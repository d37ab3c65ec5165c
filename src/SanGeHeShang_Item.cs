/*
 * A scene item whose ShowItem also cancels any sound sequence in progress. PlaySound(int) maps
 * indexes 0 to 2 to sound sequences, and any other index plays nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SanGeHeShang_Item : Item {

    public override void ShowItem(bool show)
    {
        base.ShowItem(show);
        StopAllCoroutines();
    }

    private void PlaySound(int index)
    {
        // This returns early when no GameManager exists, because the coroutine calls into it.
        if (!GameManager.Instance) return;
        if(index == 0)
            StartCoroutine(PlaySound(SoundTypeEnum.SanGeHeShang_XiaoHeShang, SoundTypeEnum.SanGeHeShang_XiaoHeSahngWalk));
        else if(index == 1)
            StartCoroutine(PlaySound(SoundTypeEnum.SanGeHeShang_Shou_Hen, SoundTypeEnum.SanGeHeShang_XiaoHeShang_Hen, SoundTypeEnum.SanGeHeShang_PanHeShang_Hen));
        else if(index == 2)
            StartCoroutine(PlaySound(SoundTypeEnum.SanGeHeShang_HeYa2, SoundTypeEnum.SanGeHeShang_HeYa1));
    }

    /// <summary>
    /// Plays each given sound once on the UI channel, one per frame, in argument order.
    /// </summary>
    private IEnumerator PlaySound(params SoundTypeEnum[] sound)
    {
        foreach (var item in sound)
        {
            GameManager.Instance.PlaySound(item, AudioType.UI);
            yield return null;
        }
    }
}
