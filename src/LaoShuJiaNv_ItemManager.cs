/*
 * Splits buttons by value. Types above Type2Button go to the role for dressing. Lower ones toggle
 * the first display item whose itemType has the same underlying number. Reset hides every display
 * item and undresses the role.
 */
using UnityEngine;

public class LaoShuJiaNv_ItemManager : IteManager
{

    private LaoShuJiaNv_ShowItem[] ShowItem;

    private LaoShuJiaNv_Role Role;

    public LaoShuJiaNv_ItemManager(Transform lookat) : base(lookat)
    {

        ShowItem = lookat.Find("Scene/Items").GetComponentsInChildren<LaoShuJiaNv_ShowItem>();
        Role = lookat.Find("Scene/Items/Role").GetComponent<LaoShuJiaNv_Role>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {

        if (buttonType > ButtonType.Type2Button)//换装
        {
            Role.OnButtonClick(buttonType);//前三个类型是展示物品  后两个类型是穿戴装备
        }
        else
        {
            for (int i = 0; i < ShowItem.Length; i++)
            {
                if ((int)ShowItem[i].itemType == (int)buttonType)
                {
                    // LaoShuJiaNv_ShowItem ignores the argument and toggles, so false here still
                    // shows a hidden item.
                    ShowItem[i].Show(false);
                    break;
                }

            }
            //根据类型执行不同动作 展示 和 换装
        }
    }

    /// <summary>
    /// 重置
    /// </summary>
    public override void OnReSet()
    {
        for (int i = 0; i < ShowItem.Length; i++)
        {
            ShowItem[i].OnReset();
        }

        Role.OnReset();
    }



}
