/*
 * Mirrors the plane's steps in the 3D scene, using five level components found under
 * Scene/baojiaozi and a counter lv that starts at 1. Each click is dispatched by lv. An item pick
 * shows that item. Type0Button finishes the current level's animation and starts the next level,
 * and only Type0Button advances lv. OnReSet resets every level and sets lv back to 1.
 */
using UnityEngine;
using Common;


public class BaoJiaoZi_ItemManager : IteManager
{

    /// <summary>
    /// 当前步骤
    /// </summary>
    private int lv = 1;

    /// <summary>
    /// 第一步 
    /// </summary>
    private BaoJiaoZi_Lv1 lv1;

    private BaoJiaoZi_Lv2 lv2;

    private BaoJiaoZi_Lv3 lv3;

    private BaoJiaoZi_Lv4 lv4;

    private BaoJiaoZi_Lv5 lv5;

    /// <summary>
    /// All five child paths must exist, because each component is used later without a null check.
    /// </summary>
    public BaoJiaoZi_ItemManager(Transform lookat) : base(lookat)
    {
        lv1 = lookat.Find("Scene/baojiaozi/level1").GetComponent<BaoJiaoZi_Lv1>();
        lv2 = lookat.Find("Scene/baojiaozi/level2").GetComponent<BaoJiaoZi_Lv2>();
        lv3 = lookat.Find("Scene/baojiaozi/level3").GetComponent<BaoJiaoZi_Lv3>();
        lv4 = lookat.Find("Scene/baojiaozi/level4").GetComponent<BaoJiaoZi_Lv4>();
        lv5 = lookat.Find("Scene/baojiaozi/level5").GetComponent<BaoJiaoZi_Lv5>();
    }

    /// <summary>
    /// lv runs one ahead of the plane's Lv, since the plane forwards a next click only after it
    /// passes validation. For example, plane Lv 0 matches lv 1 here.
    /// </summary>
    public override void OnButtonClick(ButtonType buttonType)
    {
        switch (lv)
        {
            case 1:
                if (buttonType == ButtonType.Type0Button)
                {
                    lv1.MakeRouXian();
                    lv2.StartLv2();
                }
                else
                {
                    lv1.ShowItem(buttonType);
                }
                break;
            case 2:
                if (buttonType == ButtonType.Type0Button)
                {
                    lv2.MakeMianTuan();
                    lv3.StartLv3();
                }
                else
                {
                    lv2.ShowItem(buttonType);
                }
                break;
            // The next click at step three hides the first three levels (level one without its
            // bowl) before step four starts. An item pick is also stored in lv5 as the chosen
            // type.
            case 3:
                if (buttonType == ButtonType.Type0Button)
                {
                    lv1.OnReset(false);
                    lv2.OnReset();
                    lv3.OnReset();
                    lv4.StartLv4();
                }
                else
                {
                    lv3.ShowItem(buttonType);
                    lv5.InitJiaoZi(buttonType);
                }
                break;
            // A cooking pick also tells lv5 which finished object to show.
            case 4:
                if (buttonType == ButtonType.Type0Button)
                {
                    lv4.OnReset();
                    lv5.StartLv5();
                }
                else
                {
                    lv4.ShowItem(buttonType);
                    lv5.InitPengRen(buttonType);
                }
                break;
            // Step five ignores clicks, though a Type0Button click still increments lv below.
            case 5:
                break;
            default:
                break;
        }
        if (buttonType == ButtonType.Type0Button)
        {
            lv++;
        }

    }

    /// <summary>
    /// lv1 is reset with its bowl shown, so the scene returns to its first-step look.
    /// </summary>
    public override void OnReSet()
    {
        base.OnReSet();

        lv1.OnReset(true);
        lv2.OnReset();
        lv3.OnReset();
        lv4.OnReset();
        lv5.OnReset();


        lv1.ShowItem(true);
        lv = 1;
    }

}
