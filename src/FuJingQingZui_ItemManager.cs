/*
 * Connects game manager events to the scene's dialogue controller. Any button click starts the
 * dialogue, whatever its type, and reset stops it.
 */
using UnityEngine;

public class FuJingQingZui_ItemManager : IteManager
{
    FuJingQingZui_Controller Controller;
    public FuJingQingZui_ItemManager(Transform lookat) : base(lookat)
    {
        Controller = lookat.Find("Scene").GetComponent<FuJingQingZui_Controller>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        Controller.StartPlay();
    }

    public override void OnReSet()
    {
        Controller.OnReset();
    }
}
