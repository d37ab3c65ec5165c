/*
 * Represents one planting spot. It collects its growth-stage children, links each one to its
 * neighbours, and shows the stage that belongs to a tool while fading out the previous stage.
 */
using UnityEngine;

/// <summary>
/// 管理 南瓜苗 播种的物体
/// </summary>
public class BaMiaoZhuZhang_Item : Item
{
    /// <summary>
    /// 物体的位置 从离这最近的开始 开始为0  
    /// </summary>
    public BaMiaoZhuZhang_Goods[] BaMiaoZhuZhang_Goods;
    public Vector3 Pos;

    protected override void Awake()
    {
        // Pos is the world point the tools move to, so a child named Pos must exist.
        Pos = transform.Find("Pos").position;
        BaMiaoZhuZhang_Goods = GetComponentsInChildren<BaMiaoZhuZhang_Goods>();
        // Stages are linked in child order: the first stage has no UpLv and the last has no
        // NextLv.
        for (int i = 0; i < BaMiaoZhuZhang_Goods.Length; i++)
        {
            int prev = i - 1;
            int next = i + 1;
            if (prev >= 0)
            {
                BaMiaoZhuZhang_Goods[i].UpLv = BaMiaoZhuZhang_Goods[prev];
            }       
            if (next < BaMiaoZhuZhang_Goods.Length)
            {
                BaMiaoZhuZhang_Goods[i].NextLv = BaMiaoZhuZhang_Goods[next];
            }                  
        }
    }

    /// <summary>
    /// 显示 工具 效果
    /// </summary>
    /// <param name="buttonType"></param>
    public void ChangeType(ButtonType buttonType)
    {
        if (buttonType != ButtonType.Type5Button)
        {
            // The stage index is the tool's enum value minus one, so the stage order must follow
            // the tool order.
            BaMiaoZhuZhang_Goods stage = BaMiaoZhuZhang_Goods[(int)buttonType - 1];
            stage.ShowItem(1f);
            if (stage.UpLv!=null)
            {
                stage.UpLv.ShowItem(0f);
            }
        }
        else
        {
            // Type5Button takes the stage one below the index the first branch would pick, and
            // plays its Move animation instead of fading.
            BaMiaoZhuZhang_Goods stage = BaMiaoZhuZhang_Goods[(int)buttonType - 2];
            stage.End();
        }
    }


    /// <summary>
    /// 重置
    /// </summary>
    public override void OnReset()
    {
        for (int i = 0; i < BaMiaoZhuZhang_Goods.Length; i++)
        {
            BaMiaoZhuZhang_Goods[i].OnReset();
        }
    }


}
