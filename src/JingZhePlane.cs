/*
 * Reset calls OnReset on each item button and clears the chosen button; the sound button plays
 * this scene's song.
 */
using UnityEngine;

public class JingZhePlane : ItemTooltipPlane
{
    protected override void OnResetButton()
    {
        for (int i = 0; i < ItemButton.Length; i++)
        {
            ItemButton[i].OnReset();
        }
        ChooseButton = null;
    }

    protected override void OnSoundButton()
    {
        PlaySong(SoundTypeEnum.JingZhe_Song);
    }

    protected override void PlayBGMByID(int id, bool lockCamaera)
    {
        // An id of 0 or less plays no music but still sets the camera lock; a positive id is cast
        // straight to a sound.
        if (id > 0)
        {
            GameManager.Instance.PlayBGM((SoundTypeEnum)id, true, 0.45f);
        }
        CameraController.Instance.LockCameraRotateAndScale(lockCamaera);
    }
}
