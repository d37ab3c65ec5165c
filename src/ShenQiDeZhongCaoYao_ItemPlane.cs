/*
 * The panel side of the collecting game, linked to the manager only through GameManager events.
 * ButtonCallback shows the bag slot of an arrived item. Callback shows the win effect with sounds
 * for EffectShowTime seconds. CallbackBool(true) hides every bag slot. All three handlers are
 * subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShenQiDeZhongCaoYao_ItemPlane : ItemTooltipPlane {

    public GameObject WinEffect;
    public float EffectShowTime = 2f;

    protected override void Start()
    {
        GameManager.Instance.Callback += PlayWinEffect;
        GameManager.Instance.ButtonCallback += OnGetItem;
        GameManager.Instance.CallbackBool += ResetGame;
        // The bag buttons replace ItemButton before base.Start(), so whatever that call does with
        // ItemButton applies to them.
        ItemButton = transform.Find("root/Bag").GetComponentsInChildren<SQDZCY_ItemButton>();
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_SQDZCY, true, 0.65f);
    }

    private void PlayWinEffect()
    {
        WinEffect.SetActive(true);
        GameManager.Instance.PlaySound(SoundTypeEnum.Effect_Strong);
        GameManager.Instance.PlaySound(SoundTypeEnum.SQDZCY_Win, AudioType.UI);
        // HidEffect is invoked by name, so renaming it would leave the effect shown.
        Invoke("HidEffect", EffectShowTime);
    }

    private void HidEffect()
    {
        WinEffect.SetActive(false);
    }

    protected override void OnResetButton()
    {
        // CancelInvoke drops a pending HidEffect, which then runs directly so the effect
        // disappears at once.
        CancelInvoke();
        HidEffect();
        ShowScaleButton(false);
        ChooseButton = null;
    }

    private void ResetGame(bool reset)
    {
        if (reset)
        {
            foreach (var item in ItemButton)
            {
                (item as SQDZCY_ItemButton).OnReset();
            }
        }
    }

    public void OnGetItem(ButtonType buttonType)
    {
        foreach (var item in ItemButton)
        {
            // Only the first slot with the matching ButtonType is shown.
            if (item.ButtonType == buttonType)
            {
                (item as SQDZCY_ItemButton).ShowItem();
                break;
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (GameManager.Instance)
        {
            GameManager.Instance.Callback -= PlayWinEffect;
            GameManager.Instance.ButtonCallback -= OnGetItem;
            GameManager.Instance.CallbackBool -= ResetGame;
        }
    }
}
