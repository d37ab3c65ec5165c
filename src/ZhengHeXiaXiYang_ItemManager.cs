/*
 * Connects scene presses to the voyage. A press on an unvisited port sails the ship there, and a
 * press on a visited one shows a message. The constructor finds the ship, the route targets, and
 * the trade panel. It hands the targets to the panel for tip markers and passes the first Type1
 * target's touchTarget to InitTarget. Presses and resets are ignored while the ship's CanMove is
 * false. The ship clears that flag on arrival and the panel sets it again after the deal.
 */
using UnityEngine;

public class ZhengHeXiaXiYang_ItemManager : IteManager
{
    /// <summary>
    /// 船
    /// </summary>
    ZhengHeXiaXiYang_Ship ship;

    /// <summary>
    /// 目标点
    /// </summary>
    private ZhengHeXiaXiYang_Target[] ZhengHeXiaXiYang_Target;

    ZhengHePlane ZhengHePlane;


    public ZhengHeXiaXiYang_ItemManager(Transform lookat) : base(lookat)
    {
        ship = lookat.Find("Scene/nanJing/shipRoot").GetComponent<ZhengHeXiaXiYang_Ship>();
        ZhengHeXiaXiYang_Target = lookat.Find("Scene/lujing1").GetComponentsInChildren<ZhengHeXiaXiYang_Target>();
        // The trade panel is fetched once and cast to ZhengHePlane. ZhengHeXiaXiYang_Ship fetches
        // its own copy through ShowPlane when it arrives.
        ZhengHePlane = GameManager.Instance.GetUIPlane(UIType.ZhengHeXiaXiYangPlane) as ZhengHePlane;
        ZhengHePlane.InitTipPos(ZhengHeXiaXiYang_Target);
        // Only the first target with Type1 is used.
        foreach (var target in ZhengHeXiaXiYang_Target)
        {
            if (target.ButtonType == ButtonType.Type1Button)
            {
                InitTarget(target.touchTarget);
                break;
            }
        }
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        // Presses do nothing from the ship's arrival until the panel's deal finishes.
        if (ship.CanMove == false)
        {
            return;
        }
        if (!isClick)
        {
            return;
        }
        ZhengHeXiaXiYang_Target target = raycastHit.transform.GetComponent<ZhengHeXiaXiYang_Target>();
        if (target)
        {
            // Arrive is only ever set on targets that have a ButtonType, so None targets can be
            // sailed to again and again.
            if (target.Arrive)
            {
                GameManager.Instance.ShowPlane(UIType.MessageBox, "此城市已访问，请勿重复点击！！");
            }
            else
            {
                ship.MovePos(target);
                if (target.ButtonType != ButtonType.None)
                {
                    // The sound is chosen by adding the button type to BGM_ZhengHeXiaXiYang;
                    // the enum values must stay in step with ButtonType.
                    GameManager.Instance.PlaySound((SoundTypeEnum)((int)target.ButtonType + (int)SoundTypeEnum.BGM_ZhengHeXiaXiYang),AudioType.UI);
                }
            }
        }
       // Runs on every press that gets past the checks above, including one that hit no target, so
       // the trade panels slide away.
       ZhengHePlane.HidPlene();
    }

    public override void OnReSet()
    {
        // Reset is skipped while the ship is busy, the same rule as ZhengHePlane.OnResetButton.
        if (ship.CanMove == false)
        {
            return;
        }
        ship.OnReset();
        foreach (var target in ZhengHeXiaXiYang_Target)
        {
            target.OnReset();
        }
    }
}
