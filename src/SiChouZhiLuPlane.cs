/*
 * This scene's panel locks camera rotation and scaling and plays its music. It also listens on
 * GameManager's Callback, which SiChouZhiLu_Item fires when the walker reaches its last point, and
 * unlocks the road button.
 */
using UnityEngine;

public class SiChouZhiLuPlane : ItemTooltipPlane
{
    #region 继承方法

    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_SiChouZhiLu, true, 0.65f);
        GameManager.Instance.Callback += ShowLineButon;
    }

    private void ShowLineButon()
    {
        // Only the first Type2Button found is enabled.
        foreach (var item in ItemButton)
        {
            if (item.ButtonType == ButtonType.Type2Button)
            {
                item.SetInteractable(true);
                break;
            }
        }
    }

    protected override void OnResetButton()
    {
        ChooseButton = null;
        UIManager.ShowEffectPlane(EffectType.Strong);
        // Each button's OnReset restores its starting interactable state, so the road button is
        // locked again.
        foreach (var item in ItemButton)
        {
            item.OnReset();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (GameManager.Instance)
        {
            GameManager.Instance.Callback -= ShowLineButon;
        }
    }
    #endregion
}
