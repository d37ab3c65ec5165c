/*
 * A panel for a boat-race game with two modes. The look button hides the race UI, unlocks the
 * camera and clears loop audio and effects. The control button shows the UI, starts every slider,
 * locks the camera and starts the loop sounds. Item buttons add power to the slider with the
 * matching ButtonType. The GameManager's CallbackBool event, subscribed in Start and removed in
 * OnDestroy, ends the race with a win or lose sound, a button report and the end effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SaiLongZhouPlane : ItemTooltipPlane
{
    private GameObject Ui;
    private SaiLongZhou_Slider[] sliders;
    public SaiLongZhou_Effect Effect;

    protected override void Awake()
    {
        base.Awake();
        // Ui, the item buttons and the sliders all come from this one child path, so renaming it
        // breaks Awake.
        Ui = transform.Find("root/Button/ItemButton").gameObject;
        ItemButton = Ui.GetComponentsInChildren<SaiLongZhou_ItemButton>();
        sliders = Ui.GetComponentsInChildren<SaiLongZhou_Slider>();
    }

    protected override void Start()
    {
        base.Start();
        GameManager.Instance.CallbackBool += GameOver;
    }

    protected override void OnLookButton()
    {
        ShowButtonEffect(LookButton.gameObject);
        GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
        CameraController.Instance.LockCameraRotateAndScale(false);
        ChangeCamera(0, 10f, 7f, 7f, 5f, 10, 0, 0, 0, 70);
        Ui.SetActive(false);
        ShowScaleButton(true);
        GameManager.Instance.StopAudio(AudioType.Loop);
        Effect.GameOver(false, false);
        // This also cancels a PlaySound still waiting for its next frame, so the water loop cannot
        // start after switching to look mode.
        StopAllCoroutines();
    }

    protected override void OnControlButton()
    {
        Ui.SetActive(true);
        ShowButtonEffect(ControlButton.gameObject);
        ChooseButton = null;
        GameManager.Instance.OnButtonClick(ButtonType.Type2Button);
        for (var i = 0; i < sliders.Length; i++)
        {
            sliders[i].GameStart();
        }
        GameManager.Instance.PlaySound(SoundTypeEnum.SaiLongZhou_Start, AudioType.UI);
        SetAllItemButton(true);
        CameraController.Instance.LockCameraRotateAndScale(true);
        ChangeCamera(0, 10f, 7f, 7f, 5f, 10, 0, 0, 0, 70);
        ShowScaleButton(false);
        GameManager.Instance.StopAudio(AudioType.Loop);
        StartCoroutine(PlaySound());
        Effect.GameOver(false, false);
    }

    private IEnumerator PlaySound()
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.SaiLongZhou_HeiHa, AudioType.Loop);
        yield return null;
        GameManager.Instance.PlaySound(SoundTypeEnum.SaiLongZhou_Water, AudioType.Loop);
    }

    /// <summary>
    /// Only the first slider whose ButtonType matches gets the power, and nothing happens when none
    /// matches. The method always returns false.
    /// </summary>
    public bool OnItemButtonClick(ButtonType buttonType, float power)
    {
        for (var i = 0; i < sliders.Length; i++)
        {
            if (sliders[i].ButtonType == buttonType)
            {
                sliders[i].AddPower(power);
                break;
            }
        }
        return false;
    }

    private void GameOver(bool win)
    {
        for (var i = 0; i < sliders.Length; i++)
        {
            sliders[i].GameOver();
        }
        // Win and lose each play their own sound and report a different button to the GameManager:
        // Type3Button for a win, Type4Button for a loss.
        if (win)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.SaiLongZhou_Win, AudioType.UI);
            GameManager.Instance.OnButtonClick(ButtonType.Type3Button);
        }
        else
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.SaiLongZhou_Lose, AudioType.UI);
            GameManager.Instance.OnButtonClick(ButtonType.Type4Button);
        }
        SetAllItemButton(false);
        GameManager.Instance.StopAudio(AudioType.Loop);
        Effect.GameOver(true, win);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The check skips unsubscribing when the GameManager object is already gone during
        // teardown.
        if(GameManager.Instance)
            GameManager.Instance.CallbackBool -= GameOver;
    }
}
