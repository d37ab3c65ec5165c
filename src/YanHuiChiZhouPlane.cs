/*
 * Panel for a mixing sequence driven by the item manager. Ingredient buttons play one narration
 * per button, and once YanHuiChiZhou_ItemManager invokes GameManager.Callback, CallBack enables
 * the control button. Pressing it hides all buttons and runs Make, which plays a loop sound and a
 * 3-second effect. Make then sends ButtonType.None so the manager shows the result texture,
 * restores camera control and shows the reset button. Reset locks the camera, restores the item
 * buttons and leaves the control button disabled until the next Callback.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

using UnityEngine.UI;

public class YanHuiChiZhouPlane : ItemTooltipPlane
{
    private AudioSource AudioSource;

    protected override void Awake()
    {
        base.Awake();
        GameManager.Instance.Callback += CallBack;
        // Disabled until CallBack runs, so Make cannot start before the material manager's AddItem
        // has returned true.
        ControlButton.interactable = false;
    }

    protected override void OnResetButton()
    {
        ChooseButton = null;
        CameraController.Instance.LockCameraRotateAndScale(true);
        ShowScaleButton(false);
        ChangeCamera(0, 55, 3.5f, 3.5f, 3, 5, -360, 360, -5, 66);
        SetAllItemButton(true);

        GameManager.Instance.ShowHelper(HelperType.Spin, false);
        ControlButton.gameObject.SetActive(true);
        ControlButton.interactable = false;
    }

    /// <summary>
    /// Also reactivates each button, undoing the hiding done in OnControlButton.
    /// </summary>
    public override void SetAllItemButton(bool interactable)
    {
        for (int i = 0; i < ItemButton.Length; i++)
        {
            ItemButton[i].gameObject.SetActive(true);
            ItemButton[i].SetInteractable(interactable);
        }
    }

    protected override void OnControlButton()
    {
        // A control press is ignored while the narration started by OnItemButtonClick is still
        // playing.
        if (AudioSource && AudioSource.isPlaying)
        {
            return;
        }

        ChooseButton = ControlButton.gameObject;

        for (int i = 0; i < ItemButton.Length; i++)
        {
            ItemButton[i].gameObject.SetActive(false);
        }
        ControlButton.gameObject.SetActive(false);
        ReSetButton.gameObject.SetActive(false);
        StartCoroutine(Make());
    }

    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        if (AudioSource && AudioSource.isPlaying)
        {
            // True makes YanHuiChiZhou_ItemButton return without forwarding its ButtonType, so no
            // ingredient is added during narration.
            return true;
        }

        // The narration sound id is BGM_YanHuiChiZhou plus the button type's value, so the
        // SoundTypeEnum entries must follow the ButtonType order.
        AudioSource = GameManager.Instance.PlaySongSound(true, SoundTypeEnum.YanHuiChiZhou_Show, (SoundTypeEnum)((int)SoundTypeEnum.BGM_YanHuiChiZhou + (int)buttonType));

        return false;
    }

    private void CallBack()
    {
        ControlButton.interactable = true;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (GameManager.Instance)
        {
            GameManager.Instance.Callback -= CallBack;
        }

    }

    IEnumerator Make()
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.YanHuiChiZhou_Make,AudioType.Loop);

        EffectPlane effectPlane = this.UIManager.ShowEffectPlane(EffectType.Loop, false) as EffectPlane;
        effectPlane.LoopEffectTime = 3;


        yield return new WaitForSeconds(3);
        CameraController.Instance.LockCameraRotateAndScale(false);
        ShowScaleButton(true);

        GameManager.Instance.OnButtonClick(ButtonType.None);
        GameManager.Instance.ShowHelper(HelperType.Spin, true);

        GameManager.Instance.StopAudio(AudioType.Loop);

        ReSetButton.gameObject.SetActive(true);
    }
}
