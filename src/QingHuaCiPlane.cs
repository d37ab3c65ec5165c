/*
 * Plays a narration for each pattern button. While that narration is still playing, neither the
 * pattern buttons nor the reset button act. OnItemButtonClick returns false to refuse a click, so
 * a button marks itself chosen only when a sound was started. The last AudioSource returned by
 * PlaySound is kept for this test.
 */
using UnityEngine;

public class QingHuaCiPlane : ItemTooltipPlane
{
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_QingHuaCi, true, 0.65f);
        // The reset button goes straight to OnResetButton, whose refusal must come before the reset.
        ReSetButton.onClick.RemoveListener(OnReSetButtonClick);
        ReSetButton.onClick.AddListener(OnResetButton);
    }
    /// <summary>
    /// Holds the most recent narration; it stays null until the first pattern button is pressed, so
    /// reset works from the start.
    /// </summary>
    private AudioSource AudioSource;
    protected override void OnResetButton()
    {
        if (AudioSource != null && AudioSource.isPlaying)
            return;

        GameManager.Instance.OnReset();
        ShowButtonEffect(null);
    }

    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        if (AudioSource != null && AudioSource.isPlaying)
            return false;

        UIManager.ShowEffectPlane(EffectType.Soft,true);

        var soundtype = SoundTypeEnum.None;
        switch (buttonType)
        {
            case ButtonType.Type1Button:
                soundtype = SoundTypeEnum.QingHuaCi_ChanZhiHuaHui;
                break;
            case ButtonType.Type2Button:
                soundtype = SoundTypeEnum.QingHuaCi_ZheZhiShiLiu;
                break;
            case ButtonType.Type3Button:
                soundtype = SoundTypeEnum.QingHuaCi_JuanCaoWen;
                break;
            case ButtonType.Type4Button:
                soundtype = SoundTypeEnum.QingHuaCi_HaiShuiWen;
                break;
        }
        AudioSource = GameManager.Instance.PlaySound(soundtype);
        return true;
    }

}
