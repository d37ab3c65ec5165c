/*
 * Finds the boy and the FuTou item under Scene once and sends every tap to the boy. Type1 and
 * Type2 make the boy talk while the FuTou plays Jin or Yin, and Type3 plays the boy's final state
 * alone.
 */
using UnityEngine;

public class JinFuTu_ItemManager : IteManager
{
    private JinFuTouYinFuTou_Item Boy;
    private JinFuTou_FuTou FuTou;

    public JinFuTu_ItemManager(Transform lookat) : base(lookat)
    {
        Boy = lookat.Find("Scene/Boy").GetComponent<JinFuTouYinFuTou_Item>();
        FuTou = lookat.Find("Scene/FuTou").GetComponent<JinFuTou_FuTou>();
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        // Any hit counts, not only the boy; the boy ignores taps after the first.
        if (isClick)
        {
            Boy.OnClick();
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        if (buttonType == ButtonType.Type1Button)
        {
            Boy.ChangeType(AnimatorType.Type2);
            FuTou.ChangeType(AnimatorType.Type1);
        }
        else if (buttonType == ButtonType.Type2Button)
        {
            Boy.ChangeType(AnimatorType.Type2);
            FuTou.ChangeType(AnimatorType.Type2);
        }
        else if (buttonType == ButtonType.Type3Button)
        {
            Boy.ChangeType(AnimatorType.Type3);
        }
    }
}
