/*
 * Plays one sound per button. While the last sound is still playing, clicks are refused by
 * returning true. For Type4Button it schedules WriteEnd for 8 seconds later, which unlocks the
 * camera and shows the spin helper. OnResetButton cancels that pending call and locks the camera
 * again.
 */
using Common;
using UnityEngine;

public class BaoZhengPlane : ItemTooltipPlane
{

    AudioSource AudioSource;
    protected override void OnResetButton()
    {
        ChangeCamera(0, 60, 5, 5, 3, 10, -80, 80, 30, 70);
        CameraController.Instance.LockCameraRotateAndScale(true);
        ShowScaleButton(false);
        GameManager.Instance.ShowHelper(HelperType.Spin, false);
        // Without this, a reset during the 8-second wait would still unlock the camera.
        CancelInvoke("WriteEnd");
        ChooseButton = null;
        for (int i = 0; i < ItemButton.Length; i++)
        {
            ItemButton[i].OnReset();
        }
    }



    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        #region 判断声道是否在运行
        if (AudioSource && AudioSource.isPlaying)
        {
            return true;
        }

        #endregion
        // The sound id is the button's integer value plus a fixed offset of 10205.
        AudioSource = GameManager.Instance.PlaySound((SoundTypeEnum)((int)buttonType + 10205));


        switch (buttonType)
        {
            case ButtonType.Type4Button:
                Invoke("WriteEnd", 8);
                break;
           
            default:
                break;
        }

        return false;
    }

    void WriteEnd()
    {
        ShowScaleButton(true);
        CameraController.Instance.LockCameraRotateAndScale(false);
       GameManager.Instance.ShowHelper(HelperType.Spin, true);
    }
}
