/*
 * This scene's panel locks camera rotation and scaling and plays its music. It plays a flipbook
 * effect on an Image twice. After the Type2Button press the effect comes with a timed series of
 * sounds. On reset it comes with the strong effect sound, and the panel also clears the chosen
 * button and resets every button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SiMaGuangZaGangPlane : ItemTooltipPlane
{
    public Sprite[] Effect;

    public Image EffectImage;
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_SiMaGuangZaGang, true, 0.65f);
    }

    protected override void OnResetButton()
    {
        ChooseButton = null;
        foreach (var item in ItemButton)
        {
            item.OnReset();
        }
        // Stopping coroutines first cuts off a running effect, so the reset effect does not
        // interleave with it.
        StopAllCoroutines();
        StartCoroutine(PlayEffect(true));
    }

    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        if (buttonType == ButtonType.Type2Button)
        {
            StartCoroutine(PlayEffect(false));
        }
        GameManager.Instance.OnButtonClick(buttonType);
        return false;
    }

    IEnumerator PlayEffect(bool reset)
    {
        if (!reset)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.SiMaGuangZaGang_Hey, AudioType.UI, false);
            // The 0.8 s gap and the one-frame yield spread the three sounds apart instead of
            // starting them together.
            yield return new WaitForSeconds(0.8f);
            GameManager.Instance.PlaySound(SoundTypeEnum.SiMaGuangZaGang_Broken, AudioType.UI, false);
            yield return null;
            GameManager.Instance.PlaySound(SoundTypeEnum.SiMaGuangZaGang_BoyCrawl, AudioType.UI, false);
        }
        else
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.Effect_Strong, AudioType.UI, false);
        }
        EffectImage.enabled = true;
        // One WaitForSeconds is reused for every frame. With 10 sprites the effect runs for about
        // 0.5 s before the Image is hidden.
        WaitForSeconds waitForSeconds = new WaitForSeconds(0.05f);
        for (int Index = 0; Index < Effect.Length; Index++)
        {
            EffectImage.sprite = Effect[Index];
            yield return waitForSeconds;
        }
        EffectImage.enabled = false;
    }
}
