/*
 * Tooltip panel that plays a spoken riddle when a lantern is chosen. Start subscribes OnItemClick
 * to GameManager.ButtonCallback. That handler hides the scale button, locks the camera, moves it
 * closer and plays the riddle audio. A coroutine then waits out the clip, sends a None button
 * click and shows the touch helper. While the audio plays, both handlers ignore input, and
 * OnItemButtonClick returns true so the button does nothing.
 */
using UnityEngine;
using System.Collections;

public class CaiDengMiPlane : ItemTooltipPlane
{

    private AudioSource AudioSource;

    protected override void Start()
    {
        base.Start();
        GameManager.Instance.ButtonCallback += OnItemClick;
    }

    private void ChangeCameraDefalte()
    {
        ChangeCamera(0, 0, 2.5f, 2.5f, 1f, 5f, -360, 360, -80, 60);
    }

    private void ChangeCameraLook()
    {
        ChangeCamera(0, 0, 1f, 1f, 1f, 5f, -360, 360, -80, 60);
    }

    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        if (AudioSource && AudioSource.isPlaying)
        {
            return true;
        }
        ChangeCameraDefalte();
        ShowScaleButton(true);
        CameraController.Instance.LockCameraRotateAndScale(false);
        return false;
    }

    /// <summary>
    /// 2D-猜灯谜点击
    /// </summary>
    /// <param name="buttonType"></param>
    private void OnItemClick(ButtonType buttonType)
    {
        if (AudioSource && AudioSource.isPlaying)
        {
            return;
        }
        ShowScaleButton(false);
        CameraController.Instance.LockCameraRotateAndScale(true);
        ChangeCameraLook();
        // Enum arithmetic picks the riddle clip: the button type's integer value is added to
        // BGM_CaiDengMi.
        AudioSource=GameManager.Instance.PlaySound(SoundTypeEnum.BGM_CaiDengMi + (int)buttonType, AudioType.UI);
        StartCoroutine(WaitQustion());
    }

    private IEnumerator WaitQustion()
    {
        yield return null;
        yield return new WaitForSeconds(AudioSource.clip.length);
        GameManager.Instance.OnButtonClick(ButtonType.None);
        GameManager.Instance.ShowHelper(HelperType.Touch, true);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (GameManager.Instance)
        {
            GameManager.Instance.ButtonCallback -= OnItemClick;
        }
    }
}
