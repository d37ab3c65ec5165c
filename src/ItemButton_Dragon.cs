/*
 * Handles a press on one of the dragon's state buttons. A press on the button that is already
 * chosen is ignored. Otherwise the button becomes the chosen one, the press goes to GameManager,
 * the helper is hidden, and camera rotation and scaling are locked. It then starts the background
 * music and camera settings for that button.
 */
using UnityEngine;
public class ItemButton_Dragon : ItemButton
{
    protected override void Awake()
    {
        base.Awake();
     
    }

    /// <summary>
    /// Overridden empty, so the base ItemButton Start logic does not run for this button.
    /// </summary>
    protected override void Start()
    {
      
    }

    protected override void OnClick()
    {
        // Pressing the chosen button again does nothing, so music and camera are not restarted.
        if (IsCurrentButton(Button))
        {
            return;
        }

        SetChooseButton(Button);
        GameManager.Instance.OnButtonClick(ButtonType); 
        GameManager.Instance.ShowEffectPlane(EffectType.Strong);
        ShowButtonEffect(gameObject);
        ShowScaleButton(false);
        GameManager.Instance.ShowHelper(HelperType.Spin,false);
        CameraController.Instance.LockCameraRotateAndScale(true);


        // Tip points are shown only for Type3, the one state in which DragonItemManager allows
        // picture clicks.
        GameManager.Instance.ShowTipPoint(ButtonType == ButtonType.Type3Button);

        if (ButtonType == ButtonType.Type1Button)
        {
            GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_Fire, true, 0.65f);
            // Fire and fly use the same camera values, 144 and 17 as the first two arguments.
            // Type3 below uses 106 and 42 instead.
            ItemTooltipPlane.ChangeCamera(
                  144,
                  17f,
                  4,
                  2.5f,
                  2f,
                  6f,
                  -360,
                  360f,
                  -89f,
                  89f);
        }
        if (ButtonType == ButtonType.Type2Button)
        {
            GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_Fly, true, 0.65f);
            ItemTooltipPlane.ChangeCamera(
               144,
               17f,
               4,
               2.5f,
               2f,
               6f,
               -360,
               360f,
               -89f,
               89f);
        }
        if (ButtonType == ButtonType.Type3Button)
        {
            GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_Idle, true, 0.65f);
            ItemTooltipPlane.ChangeCamera(
                  106f,
                  42f,
                  4,
                  2.5f,
                  2f,
                  6f,
                  -360,
                  360f,
                  -89f,
                  89f);
        }
    }
}
