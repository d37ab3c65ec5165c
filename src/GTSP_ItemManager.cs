/*
 * Runs the race between TuZi and WuGui. Any button click starts both runners, any click on the
 * scene wakes TuZi, and reset returns both runners to their start.
 */
using UnityEngine;

public class GTSP_ItemManager : IteManager
{
    GTSP_TuZi TuZi;
    GTSP_WuGui WuGui;
    public GTSP_ItemManager(Transform lookat):base(lookat)
    {
        TuZi = lookat.Find("GuiTuSaiPao/tu").GetComponent<GTSP_TuZi>();
        WuGui = lookat.Find("GuiTuSaiPao/gui").GetComponent<GTSP_WuGui>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        TuZi.GameStart();
        WuGui.GameStart();
    }
    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            // Any click triggers this, not only one that hits TuZi, because the raycast hit is
            // never read.
            TuZi.OnClick();
        }
    }

    public override void OnReSet()
    {
        TuZi.OnReset(); 
        WuGui.OnReset();
    }
}
