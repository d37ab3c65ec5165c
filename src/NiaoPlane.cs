/*
 * Coordinates the bird lesson's buttons, narration and camera. An item button is refused while the
 * last narration is still playing; otherwise the button goes to GameManager and its narration
 * plays. When a bird is clicked, ButtonCallback runs CallBack, which locks the camera in a set
 * view and disables the item buttons for that button's ResetTime. OnReReset then unlocks the
 * camera after the same delay.
 */
using UnityEngine;

public class NiaoPlane : ItemTooltipPlane
{
    private AudioSource AudioSource;
    protected override void Start()
    {
        base.Start();
        GameManager.Instance.ButtonCallback += CallBack;
    }

    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        // Returning true tells Niao_ItemButton to abort the selection.
        if (AudioSource&& AudioSource.isPlaying)
        {
            return true;
        }
        
        GameManager.Instance.OnButtonClick(buttonType);
        // Narration ids follow the button index: Type1Button maps to BGM_Niao plus its int value.
        AudioSource = GameManager.Instance.PlaySound((SoundTypeEnum)((int)SoundTypeEnum.BGM_Niao + (int)buttonType),AudioType.UI,false,1f);
        return false;
    }

    protected override void OnSoundButton()
    {
        PlaySong(SoundTypeEnum.Niao_Song);
    }

    private void CallBack(ButtonType buttonType)
    {
       
        ShowScaleButton(false);

        // If no button matches, resetTime stays 0 and the unlock is scheduled with no delay.
        float resetTime = 0;
        for (int i = 0; i < ItemButton.Length; i++)
        {
            if (buttonType == ItemButton[i].ButtonType)
            {
                resetTime = ItemButton[i].ResetTime;
                break;
            }

        }
        SetAllItemButtonDisableAndEnable(resetTime);

        ChangeCamera(0, 0, 5, 5, 3, 10, 0, 0, 0, 60);
        CameraController.Instance.LockCameraRotateAndScale(true);
        // Invoke calls the method by name, so OnReReset must keep that exact name.
        Invoke("OnReReset", resetTime);
    }
   

    private void OnReReset()
    {
        CameraController.Instance.LockCameraRotateAndScale(false);
        ShowScaleButton(true);

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Checks that GameManager still exists during teardown before removing the handler.
        if (GameManager.Instance)
        {
            GameManager.Instance.ButtonCallback -= CallBack;
        }
    }
}
