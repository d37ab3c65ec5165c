/*
 * Passes every click and reset to the BaoZheng_Controller found at Scene/Controller, which must
 * exist when this is constructed.
 */
using UnityEngine;
using Common;
public class BaoZheng_Itemmanager : IteManager
{
	private BaoZheng_Controller BaoZheng_Controller;
    public BaoZheng_Itemmanager(Transform lookat) : base(lookat)
    {
        BaoZheng_Controller = lookat.Find("Scene/Controller").GetComponent<BaoZheng_Controller>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        BaoZheng_Controller.OnButtonClick(buttonType);
    }

    public override void OnReSet()
    {
        BaoZheng_Controller.OnReset();
    }
}
