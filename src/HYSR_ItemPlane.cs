/*
 * Screen plane for the sun-shooting scene. It listens on GameManager.ButtonCallback to lock or
 * unlock the angle buttons and reset button while the gong shoots. When the manager reports one or
 * no suns left, it fades a full-screen mask in, hides the angle buttons and sends Type4 or Type5.
 * It then fades the mask back out. Reset shows the buttons again and clears the mask.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HYSR_ItemPlane : ItemTooltipPlane
{
    private Image ScreenMask;

    private HYSR_ItemButton[] AngButton;

    public float MaskSpeed = 0.01f;

    protected override void Start()
    {
        base.Start();
        ShowScaleButton(false);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_HYSRHot);
        // Removed again in OnDestroy.
        GameManager.Instance.ButtonCallback += OnGongCilck;
        CameraController.Instance.LockCameraRotateAndScale(true);
        AngButton = transform.Find("root/Button/LeftButton").GetComponentsInChildren<HYSR_ItemButton>();
        ScreenMask = transform.Find("root/Mask").GetComponent<Image>();
        // The mask starts click-through so it does not block the buttons.
        ScreenMask.raycastTarget = false;
    }

    protected override void OnResetButton()
    {
        ChooseButton = null;
        foreach (var item in AngButton)
        {
            item.gameObject.SetActive(true);
            item.SetInteractable(true);
        }
        // Clears any mask left dimmed by the Type5 fade.
        ScreenMask.color = Color.clear;
        ScreenMask.raycastTarget = false;
    }

    protected override void OnDestroy()
    {
        if (GameManager.Instance)
        {
            GameManager.Instance.ButtonCallback -= OnGongCilck;
        }
    }

    private void OnGongCilck(ButtonType buttonType)
    {
        switch (buttonType)
        {
            case ButtonType.Type1Button:
                foreach (var item in AngButton)
                {
                    item.SetInteractable(false);
                    // Set inside the loop, the result matches a single assignment.
                    ReSetButton.interactable = false;
                }
                break;

            case ButtonType.None:
                foreach (var item in AngButton)
                {
                    item.SetInteractable(true);
                    ReSetButton.interactable = true;
                }
                break;

            case ButtonType.Type2Button:
                StartCoroutine(SetMaskAlpha(false));
                break;

            case ButtonType.Type3Button:
                StartCoroutine(SetMaskAlpha(true));
                break;
        }
    }

    /// <summary>
    /// noSun is true for Type3, when no suns remain. Every step moves alpha by MaskSpeed per frame,
    /// so speed depends on frame rate. With 0.01, reaching 0.95 takes 95 frames.
    /// </summary>
    private IEnumerator SetMaskAlpha(bool noSun)
    {
        Color color = Color.clear;
        color.a = 0;
        // Blocks clicks through to the scene for the whole fade.
        ScreenMask.raycastTarget = true;
        while (color.a < 0.95f)
        {
            color.a = Mathf.MoveTowards(color.a, 1, MaskSpeed);
            ScreenMask.color = color;
            yield return null;
        }
        // Snaps to fully opaque after stopping at about 0.95.
        color.a = 1;
        ScreenMask.color = color;
        yield return new WaitForSeconds(1);
        foreach (var item in AngButton)
        {
            item.gameObject.SetActive(false);
        }

        if (noSun)
        {
            // Type5 makes the manager show the Lose scene behind the mask.
            GameManager.Instance.ButtonCallback(ButtonType.Type5Button);
            // Fades only to about 0.7, then snaps there, so the screen stays dimmed.
            while (color.a >= 0.7f)
            {
                color.a = Mathf.MoveTowards(color.a, 0f, MaskSpeed);
                ScreenMask.color = color;
                yield return null;
            }
            color.a = 0.7f;
            ScreenMask.color = color;
        }
        else
        {
            // Type4 makes the manager show the Win scene, and the mask fades out completely.
            GameManager.Instance.ButtonCallback(ButtonType.Type4Button);
            while (color.a >= 0.01f)
            {
                color.a = Mathf.MoveTowards(color.a, 0f, MaskSpeed);
                ScreenMask.color = color;
                yield return null;
            }
            color.a = 0f;
            ScreenMask.color = color;
        }
        // Clicks pass through again once the fade ends.
        ScreenMask.raycastTarget = false;
    }
}
