/*
 * Controls which bottom buttons can be clicked. After a reset only Type1Button can be clicked. Its
 * click opens every button except Type9Button, and Type9Button opens once eight clicks are
 * counted. The ninth click unlocks camera rotation and scaling.
 */
using UnityEngine;

/// <summary>
/// 八宝饭  界面脚本
/// </summary>
public class BaBaoFan_ItemPlane : ItemTooltipPlane
{
    private int index;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_BaBaoFan, true, 0.65f);
    }

    protected override void OnResetButton()
    {
        ChooseButton = null;  

        ChangeCamera(0f, 30, 20, 20, 20f, 30, -360f, 360f, 30, 60f);
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.ShowHelper(HelperType.Spin, false);
        ShowScaleButton(false);
        foreach (var item in ItemButton)
        {
            item.SetInteractable(item.ButtonType == ButtonType.Type1Button);
        }
        index = 0;
    }

    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        // index counts clicks since reset. Trace: Type1 is click 1 and opens the others. If the
        // eighth click is any other button, Type9 is enabled and false is returned. Clicking Type9
        // then makes index 9 and takes the last branch.
        index++;
        if (buttonType == ButtonType.Type1Button)
        {
            SetAllItemButton(true);
        }
        else if (index == 8 && buttonType != ButtonType.Type9Button)
        {
            foreach (var item in ItemButton)
            {
                if (item.ButtonType == ButtonType.Type9Button)
                {
                    item.SetInteractable(true);
                    return false;
                }
            }
        }
        else if (index >= 9)
        {
            CameraController.Instance.LockCameraRotateAndScale(false);
            GameManager.Instance.ShowHelper(HelperType.Spin, true);
            ShowScaleButton(true);
        }
        return true;
    }

    public override void SetAllItemButton(bool interactable)
    {
        foreach (var item in ItemButton)
        {
            // Type9Button is skipped so it stays closed until the eighth click.
            if (item.ButtonType == ButtonType.Type9Button) continue;
            item.SetInteractable(interactable);
        }
    }
}
