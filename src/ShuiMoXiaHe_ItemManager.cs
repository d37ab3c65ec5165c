/*
 * Any button press invokes GameManager's Callback and shows every subscribed item. The invoke
 * needs at least one subscriber.
 */
using UnityEngine;

public class ShuiMoXiaHe_ItemManager : IteManager
{
    public ShuiMoXiaHe_ItemManager(Transform lookat) : base(lookat)
    {
        
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        GameManager.Instance.Callback();
    }
}
