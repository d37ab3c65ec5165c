/*
 * After the base start, calls LockCameraRotateAndScale(false) and plays BGM_YongE.
 * OnItemButtonClick applies one camera setup, forwards the type through the game manager and
 * returns false. The look button runs it with None and then shows the Strong effect plane.
 */
using UnityEngine;

public class YongEPlane : ItemTooltipPlane
{

    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_YongE, true, 0.65f);
    }

    protected override void OnLookButton()
    {
        OnItemButtonClick(ButtonType.None);

        this.UIManager.ShowEffectPlane(EffectType.Strong, true);
    }
    public override bool OnItemButtonClick(ButtonType buttonType)
    {

        CameraController.Instance.LockCameraRotateAndScale(buttonType != ButtonType.None);

        // For None the look button becomes chosen and the spin helper and scale button are shown;
        // any other type clears the choice and hides both.
        GameObject lookButton = buttonType == ButtonType.None ? LookButton.gameObject : null;

        ChooseButton = lookButton;
        ShowButtonEffect(lookButton);
        GameManager.Instance.ShowHelper(HelperType.Spin, lookButton!=null);

        ShowScaleButton(lookButton!=null);

        ChangeCamera(0, 30, 4.5F, 4.5F, 2, 10, 0, 0, 30, 89);
        
        GameManager.Instance.OnButtonClick(buttonType);
        return false;
    }
}
