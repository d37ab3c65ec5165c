/*
 * Locks camera rotation and scale and plays the scene music. After each item button press it
 * disables all item buttons for time seconds and forwards the type to GameManager. After the same
 * delay it sends None.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HuaLuManPlane : ItemTooltipPlane
{
    public float time = 0;

    protected override void Start()
    {
        base.Start();
        CameraController.Instance.LockCameraRotateAndScale(true);
        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_HuaMuLan);
    }

    public override bool OnItemButtonClick(ButtonType buttonType)
    {
        SetAllItemButtonDisableAndEnable(time);
        GameManager.Instance.OnButtonClick(buttonType);
        StartCoroutine(Reset());
        return false;
    }

    private IEnumerator Reset()
    {
        yield return new WaitForSeconds(time);
        // None tells HuaMuLan_ItemManager to show only items of type None again.
        GameManager.Instance.OnButtonClick(ButtonType.None);
    }
}
