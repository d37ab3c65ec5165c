/*
 * Every button click, whatever its type, flips a flag that starts false, then shows or hides the
 * line of the item at a fixed path. The first click shows it.
 */
using UnityEngine;

public class DuiChengDeBeiJingCheng_ItemManager : IteManager
{
    private DuiChengDeBeiJingCheng_Item item  ;

    private bool show;
    public DuiChengDeBeiJingCheng_ItemManager(Transform lookat) : base(lookat)
    {
        item = lookat.Find("Scene/对称的北京城").GetComponent<DuiChengDeBeiJingCheng_Item>();
    }
    public override void OnButtonClick(ButtonType buttonType)
    {
        show = !show;
        item.ShowItem(show);
    }
}
