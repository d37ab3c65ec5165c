/*
 * A dragon tooltip panel that starts the idle background music when it opens. Its look button
 * restores the dragon's default view. That means the same camera values the fire and fly buttons
 * use, an unlocked camera, idle music, and a ButtonType.None press that clears any chosen dragon
 * state.
 */
using UnityEngine;

public class TheChineseDragonPlane : ItemTooltipPlane
{
    protected override void Awake()
    {
        base.Awake();
    }
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_Idle, true, 0.65f);

    }
    /// <summary>
    /// Overridden empty, so the control button does nothing on this panel.
    /// </summary>
    protected override void OnControlButton()
    {
  
    }

    protected override void OnLookButton()
    {
        ChangeCamera(
                 144f,
                 17f,
                 4,
                 2.5f,
                 2f,
                 6f,
                 -360,
                 360f,
                 -89f,
                 89f);
        // Unlocks the camera that ItemButton_Dragon locks when a state button is chosen.
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_Idle, true, 0.65f);
        GameManager.Instance.ShowEffectPlane(EffectType.Strong);
        // Sends None through the same GameManager path the dragon buttons use, which resets the
        // dragon to idle and turns off picture clicks.
        GameManager.Instance.OnButtonClick(ButtonType.None);
        GameManager.Instance.ShowTipPoint(false);
        ShowButtonEffect(LookButton.gameObject);
        ShowScaleButton(true);
    }
}
