/*
 * Scene panel driving a stepped sequence: item buttons report their type to GameManager, lock the
 * camera and reset the view, with Type2 starting a looping sprite effect and Type3 restarting the
 * song. The sound button plays the song and, 9.5 s later, acts as a Type2 press. The look button
 * undoes all of it, resetting game and buttons, stopping song and effect and cancelling any
 * pending timer.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class XiaoChaHuPlane : ItemTooltipPlane
{
    public Sprite[] EffectSprite;
    public Image EffectImage;
    /// <summary>
    /// Handle of the running Effect coroutine so PlayEffect(false) can stop just that one.
    /// </summary>
    Coroutine EffectCoro;
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_XiaoChaHu);
        EffectImage.enabled = false;
    }

    protected override void OnLookButton()
    {
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.OnReset();
        PlayEffect(false);
        UIManager.ShowEffectPlane(EffectType.Strong, true);
        ShowScaleButton(true);
        GameManager.Instance.PlaySongSound(false);
        foreach (var item in ItemButton)
        {
            item.OnReset();
        }
        ChangeCamera();
        ShowButtonEffect(LookButton.gameObject);
        ChooseButton = null;
        // Cancels a pending OnSoundButtonAciton so the Type2 step does not fire after returning to
        // look mode.
        StopAllCoroutines();
    }

    void ChangeCamera()
    {
        // Same fixed view for look mode and for every item button press.
        ChangeCamera(43, 24, 50, 50, 20, 100, -360, 360, -80, 80);
    }

    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        GameManager.Instance.OnButtonClick(buttonType);
        CameraController.Instance.LockCameraRotateAndScale(true);
        ShowScaleButton(false);
        ShowButtonEffect(null);
        if (buttonType == ButtonType.Type2Button)
        {
            PlayEffect(true);
        }
        else if (buttonType == ButtonType.Type3Button)
        {
            // Type3 resets the game then starts the song; the effect follows through the timer,
            // its first sprite about 11 s later (9.5 + 1.5).
            GameManager.Instance.OnReset();
            OnSoundButton();
        }
        ChangeCamera();
        return false;
    }

    protected override void OnSoundButton()
    {
        GameManager.Instance.PlaySongSound(true, SoundTypeEnum.XiaoChaHu_Song);
        PlayEffect(false);
        StopAllCoroutines();
        StartCoroutine(OnSoundButtonAciton());
    }

    IEnumerator OnSoundButtonAciton()
    {
        yield return new WaitForSeconds(9.5f);
        OnItemButtonClick(ButtonType.Type2Button);
    }

    void PlayEffect(bool play = true)
    {
        if (play)
        {
            // Stops any running effect first so at most one Effect coroutine cycles the image.
            PlayEffect(false);
            EffectCoro = StartCoroutine(Effect());
        }
        else
        {
            EffectImage.enabled = false;
            if (EffectCoro != null)
            {
                StopCoroutine(EffectCoro);
            }
        }
    }

    IEnumerator Effect()
    {
        yield return new WaitForSeconds(1.5f);
        EffectImage.enabled = true;
        WaitForSeconds wait = new WaitForSeconds(0.1f);
        int index = 0;
        while (true)
        {
            EffectImage.sprite = EffectSprite[index];
            yield return wait;
            index++;
            // Wraps the frame index, e.g. with 4 sprites: 0, 1, 2, 3, 0; the array must not be
            // empty.
            index %= EffectSprite.Length;
        }
    }
}
