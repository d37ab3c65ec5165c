/*
 * A tooltip plane that locks camera rotation and scale, plays its own music, and locks its buttons
 * for a while after each item button press. A press forwards the type to GameManager, then
 * disables every item button and the reset button for ButtonTime seconds. After that it re-enables
 * them and sends ButtonType.None.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class GuoNianLaPlane : ItemTooltipPlane
{
    public float ButtonTime = 5f;

    private bool canReset = false;

    protected override void OnResetButton()
    {
        ChooseButton = null;
        canReset = false;
        ReSetButton.interactable = canReset;
    }

    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        if (buttonType == ButtonType.Type1Button)
        {
            // Reset becomes usable only after a Type1 press; OnResetButton clears this again.
            canReset = true;
        }
        GameManager.Instance.OnButtonClick(buttonType);
        StartCoroutine(CloseButton());
        return false;
    }

    private IEnumerator CloseButton()
    {
        ReSetButton.interactable = false;
        SetAllItemButton(false);
        yield return new WaitForSeconds(ButtonTime);
        SetAllItemButton(true);
        // Restores the reset button from canReset rather than plain true, so it stays off until a
        // Type1 press.
        ReSetButton.interactable = canReset;
        GameManager.Instance.OnButtonClick(ButtonType.None);
    }

    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_GuoNianLa);
        ReSetButton.interactable = false;
    }
}
