/*
 * A press hides the touch helper, shows the soft effect, disables all item buttons and forwards
 * its type. After ResetTime, ResetType shows the helper and the soft effect again and sends None,
 * which returns the tiger to its plain state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LaoHuBaiShi_ItemButton : ItemButton
{

    protected override void Awake()
    {
        base.Awake();

    }

    protected override void Start()
    {
        base.Start();
    }
    protected override void OnClick()
    {
        GameManager.Instance.ShowHelper(HelperType.Touch, false);
        GameManager.Instance.ShowEffectPlane(EffectType.Soft);//展示柔光
        ItemTooltipPlane.SetAllItemButtonDisableAndEnable();

        GameManager.Instance.OnButtonClick(ButtonType); //让系统确定点击 （音频）

        Invoke("ResetType", ResetTime); //老虎复位
    }

    protected override void OnButtonRestore()  //按钮回复的时候 立即执行
    {
    }

    void ResetType()
    {
        GameManager.Instance.ShowHelper(HelperType.Touch, true);
        GameManager.Instance.ShowEffectPlane(EffectType.Soft);
        GameManager.Instance.OnButtonClick(ButtonType.None); //老虎复位
    }
}
