/*
 * Sends each ZhongGuoJie button press to the group controller that owns it, with buttons grouped
 * by fours of their enum value. The first press hides the starting ChuShi item and sets the Start
 * flag. Reset shows that item again, resets every controller, and clears the flag.
 */
using UnityEngine;

public class ZhongGuoJie_ItemManager : IteManager
{
    ZhongGuoJie_Contorller[] Contorller;

    zhongGuoJie_Item Defult;

    /// <summary>
    /// Records whether the starting item has been hidden yet. It is cleared on reset so the next
    /// press hides it again.
    /// </summary>
    bool Start;
    public ZhongGuoJie_ItemManager(Transform lookat) : base(lookat)
    {
        Contorller = lookat.Find("Scene/Item").GetComponentsInChildren<ZhongGuoJie_Contorller>();
        Defult = lookat.Find("Scene/Item/ChuShi").GetComponent<zhongGuoJie_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        if (!Start)
        {
            Start = true;
            Defult.ShowItem(false);
        }
        GameManager.Instance.PlaySound(SoundTypeEnum.ZhongGuoJie_Show,AudioType.UI);
        // Values 1 to 4 go to controller 0, and 5 to 8 go to controller 1. For example, 4 gives
        // 4/4=1, which is an exact multiple, so the index drops to 0. 5 gives 1 and stays 1.
        int index = (int)buttonType / 4;
        if (index * 4 == (int)buttonType)
        {
            index--;
        }
        Contorller[index].OnClick(buttonType);
    }

    public override void OnReSet()
    {
        Defult.ShowItem(true);
        for (int i = 0; i < Contorller.Length; i++)
        {
            Contorller[i].OnReset();
        }
        Start = false;
    }
}
