/*
 * Sends every button click, whichever button it is, to the controller's animation, and sends reset
 * to the controller's reset. The controller must be on the child named Scene.
 */
using UnityEngine;

public class ShenBiMaLiang_ItemManager : IteManager
{
    private ShenBiMaLiang_Controller controller;

    public ShenBiMaLiang_ItemManager(Transform lookat) : base(lookat)
    {
        controller = lookat.Find("Scene").GetComponent<ShenBiMaLiang_Controller>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        controller.OnButtonClick();
    }

    public override void OnReSet()
    {
        controller.OnReset();
    }
}
