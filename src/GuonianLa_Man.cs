/*
 * Swaps the material texture from the Cloth array and, when shown with action, plays up to two
 * sounds chosen by ButtonType. The two sounds are spaced SoundTime seconds apart. OnReset restores
 * Cloth[0] and cancels sounds still waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class GuonianLa_Man : Item
{
    public Texture2D[] Cloth;

    public Renderer Renderer;

    public float SoundTime = 3;

    public override void OnReset()
    {
        // Cloth[0] is the texture restored on reset, so Cloth must hold at least one entry.
        Renderer.material.mainTexture = Cloth[0];
        StopAllCoroutines();
    }

    public void SetCloth(int index)
    {
        Renderer.material.mainTexture = Cloth[index];
    }

    /// <summary>
    /// Either argument may be None, which skips that sound but keeps the wait between them.
    /// </summary>
    private IEnumerator PlaySound(SoundTypeEnum soundTypeEnum, SoundTypeEnum soundTypeEnum2)
    {
        // Puts off the first sound by one frame after the object is activated.
        yield return null;
        if (soundTypeEnum != SoundTypeEnum.None)
        {
            GameManager.Instance.PlaySound(soundTypeEnum, AudioType.UI);
        }
        yield return new WaitForSeconds(SoundTime);
        if (soundTypeEnum2 != SoundTypeEnum.None)
        {
            GameManager.Instance.PlaySound(soundTypeEnum2, AudioType.UI);
        }
    }

    public void ShowItem(bool show, bool action = true)
    {
        gameObject.SetActive(show);
        // With action false the item only changes visibility and stays silent.
        if (show && action)
        {
            SoundTypeEnum firstSound = SoundTypeEnum.None;
            // Starts as None, so Type1 plays only its first sound. For example, Type2 plays Hei,
            // then HaHa SoundTime (default 3) seconds later; any other type schedules no sound.
            SoundTypeEnum secondSound = firstSound;
            switch (ButtonType)
            {
                case ButtonType.Type1Button:
                    firstSound = SoundTypeEnum.GuoNianLa_HaHa;
                    break;

                case ButtonType.Type2Button:
                    firstSound = SoundTypeEnum.GuoNianLa_Hei;
                    secondSound = SoundTypeEnum.GuoNianLa_HaHa;
                    break;

                case ButtonType.Type3Button:
                    firstSound = SoundTypeEnum.GuoNianLa_BianPao;
                    secondSound = SoundTypeEnum.GuoNianLa_HaHa;
                    break;
            }
            StartCoroutine(PlaySound(firstSound, secondSound));
        }
    }
}
