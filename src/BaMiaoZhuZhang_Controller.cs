/*
 * Keeps the seeded items in the order they were clicked and sends the tool mover that matches a
 * clicked button along that list. Reset empties the list and returns every mover.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 管理 南瓜苗 播种时的单位动画效果
/// </summary>
public class BaMiaoZhuZhang_Controller : MonoBehaviour
{
    public BaMiaoZhuZhang_TooMove[] BaMiaoZhuZhang_TooMove;

    private List<BaMiaoZhuZhang_Item> Pos = new List<BaMiaoZhuZhang_Item>();

    public void  AddPos(BaMiaoZhuZhang_Item item)
    {
        Pos.Add(item);
    }

    public void OnReset()
    {
        Pos.Clear();
        for (int i = 0; i < BaMiaoZhuZhang_TooMove.Length; i++)
        {
            BaMiaoZhuZhang_TooMove[i].OnReset();
        }
    }

    public void ToolWorlk(ButtonType buttonType)
    {
        for (int i = 0; i < BaMiaoZhuZhang_TooMove.Length; i++)
        {
            if (BaMiaoZhuZhang_TooMove[i].ButtonType == buttonType)
            {
                // The list is passed by reference, so Clear in OnReset also empties the list a
                // running mover holds.
                BaMiaoZhuZhang_TooMove[i].MovePath(Pos);
                break;
            }
        }
    }
}
