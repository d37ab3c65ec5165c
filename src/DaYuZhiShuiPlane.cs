/*
 * Toggles which item buttons can be used. Each call plays the button sound and disables every
 * button, then flips an open state. After the given delay it enables only the Type2 buttons when
 * open, or only the Type1 buttons when closed.
 */
using System.Collections;
using UnityEngine;

public class DaYuZhiShuiPlane : ItemTooltipPlane
{
    private bool Open;
    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_DaYuZhiShui);
    }

    public override void SetAllItemButtonDisableAndEnable(float time = 0)
    {
        PlayButtonSound(SoundTypeEnum.snd_button);
        StartCoroutine(SetButton(time));
    }

    private IEnumerator SetButton(float time)
    {
        SetAllItemButton(false);
        // Open starts false, so the first call enables the Type2 buttons and the next one enables
        // the Type1 buttons again.
        Open = !Open;
        yield return new WaitForSeconds(time);
        foreach (ItemButton item in ItemButton)
        {
            if (Open)
            {
                item.SetInteractable(item.ButtonType == ButtonType.Type2Button);
            }
            else
            {
                item.SetInteractable(item.ButtonType == ButtonType.Type1Button);
            }
        }
    }
}
